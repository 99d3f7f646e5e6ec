/// <summary>
/// Exposes a single read-only flag saying whether the implementing object acts as a singleton.
/// </summary>
interface ISingletonMonoBehaviour
{
	bool isSingletonObject { get; }
}
