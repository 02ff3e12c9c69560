/*
 * An empty class whose DefaultMember attribute names OperationTypeCursors.
 */
using System.Reflection;

[DefaultMember("OperationTypeCursors")]
internal class MainFormGlobals
{
}
