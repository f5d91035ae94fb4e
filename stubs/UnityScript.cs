/*
 * Stand-in for UnityScript's runtime library: only the namespaces that zoomIn.cs names.
 */
namespace UnityScript
{
}

namespace UnityScript.Lang
{
}
