// Stand-in for SimpleJSON's JSONNode (a JSON library): only the type, as nothing calls a member.
namespace SimpleJSON
{
	public class JSONNode
	{
	}
}
