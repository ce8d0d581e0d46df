// Stand-in for the Boo runtime's RuntimeServices (Boo.Lang.Runtime), which compiled UnityScript calls for "+".
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
    }
}
