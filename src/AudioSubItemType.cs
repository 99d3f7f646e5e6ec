/// <summary>
/// Explicit values keep stored data stable; new types need new numbers.
/// </summary>
public enum AudioSubItemType {
	Clip = 0, // Audio clip 
	Item = 1, // Audio item 
}
