/*
 * Holds one shared message constant telling callers to use the overloads with defined types.
 */
namespace SELDAZO.EAAddin.Foundation
{
    internal sealed class StringConsts
    {
        public const string ObsoleteMethod = "Please use overloaded method with defined types. To avoid errors.";

        public StringConsts() { }
    }
}
