/*
 * Creates objects by type name through reflection and casts them to T, from an assembly-qualified
 * name or a loaded assembly.
 */
using System;

namespace SkinControl.Methods
{
    public static class ReflectionHelper
    {
        public static T CreateInstance<T>(String fullName, String assemblyName)
        {
            // True permits a non-public parameterless constructor.
            return (T)Activator.CreateInstance(System.Type.GetType(fullName + ", " + assemblyName), true);
        }
        public static T CreateInstance<T>(string assemblyName, string nameSpace, string className)
        {
            try
            {
                String fullName = nameSpace + "." + className;
                object oResult = System.Reflection.Assembly.Load(assemblyName).CreateInstance(fullName);
                
                return (T)oResult;
            }
            catch
            {
                // Load, lookup or cast failures all return T's default.
                return default(T);
            }
        }
    }
}
