// A plain stand-in for UnityScript.Lang: the one member the scripts call.
namespace UnityScript.Lang;

public static class Extensions
{
    public static int get_length(System.Array array) => array.Length;
}
