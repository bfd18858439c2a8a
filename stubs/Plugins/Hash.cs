// Stand-in for Boo.Lang.Hash (Boo's runtime library): a Hashtable, filled by Sample's collection
// initializers.
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable { }
}
