using System.Reflection;
using System.Runtime.CompilerServices;

namespace SELDAZO.Sys
{
    /// <summary>
    /// Product and description of the assembly whose code creates the instance.
    /// </summary>
    public class AssemblyInfo
    {
        private readonly Assembly assembly;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyInfo()
        {
            assembly = Assembly.GetCallingAssembly();
        }

        public string Product
        {
            get
            {
                AssemblyProductAttribute product = assembly.GetCustomAttribute<AssemblyProductAttribute>();
                return object.Equals(product, null) ? string.Empty : product.Product;
            }
        }

        public string Description
        {
            get
            {
                AssemblyDescriptionAttribute description = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>();
                return object.Equals(description, null) ? string.Empty : description.Description;
            }
        }
    }
}
