/*
 * Loads assemblies from the folder in LegislatorPath and reaches into them by reflection, naming
 * the assembly, type, method, field, property or event as strings. The constructors fill the
 * Assemblies cache with the non-GAC assemblies already loaded. They also hook AssemblyResolve so
 * that dependencies can be loaded from the same folder, and the public one preloads two fixed
 * groups of libraries. Every public member starts with GetAssembly, which checks the cache through
 * GetLoadedAssembly and otherwise calls addAssembly to load the file and add it to the cache.
 * Loading combines LegislatorPath with a file name, so LegislatorPath needs a value before any
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace VELVENEX.Editor.Plugins.Core.API
{
    public class Invoker : InvokerBase
    {
        /// <summary>
        /// Shared cache of known assemblies. GetLoadedAssembly finds entries by file name, and
        /// addAssembly skips an assembly whose FullName is already present.
        /// </summary>
        private List<Assembly> Assemblies;
        public string LegislatorPath { get; private set; }
        
        /// <summary>
        /// When the entry assembly is VELVENEX.UI itself, the constructor returns early, so the
        /// list stays empty and no AssemblyResolve handler is attached.
        /// </summary>
        internal Invoker()
        {
            Assemblies = new List<Assembly>();
            AppDomain currentDomain = AppDomain.CurrentDomain;

            // LegislatorPath is set only when VELVENEX.UI.exe sits beside the running program;
            // otherwise it stays null until the public constructor supplies one.
            string path = Path.Combine(Application.StartupPath, "VELVENEX.UI.exe");
            if (File.Exists(path))
            {
                LegislatorPath = Path.GetDirectoryName(path);
            }
            else
            {
                LegislatorPath = null;
            }

            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly != null)
            {
                string name = assembly.GetName().Name;
                if (name == "VELVENEX.UI")
                    return;
            }

            foreach (var currentAssembly in currentDomain.GetAssemblies())
            {
                // The two dynamic-assembly checks come first so that the CodeBase comparison is
                // only reached for ordinary loaded assemblies; GAC assemblies and this library
                // itself are left out of the cache.
                if (!(currentAssembly is System.Reflection.Emit.AssemblyBuilder)
                    && currentAssembly.GetType().FullName != "System.Reflection.Emit.InternalAssemblyBuilder"
                    && !currentAssembly.GlobalAssemblyCache
                    && currentAssembly.CodeBase != Assembly.GetExecutingAssembly().CodeBase)
                {
                    Assemblies.Add(currentAssembly);
                }
            }
            // Each Invoker built on this path adds its own handler to the domain, so it is asked
            // for every assembly the runtime fails to find.
            currentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Runs the internal constructor first. The argument is used only when no VELVENEX.UI.exe
        /// was found beside the program, so that folder takes precedence.
        /// </summary>
        public Invoker(string legislatorPath)
            : this()
        {
            if (string.IsNullOrEmpty(LegislatorPath) && !string.IsNullOrEmpty(legislatorPath))
                LegislatorPath = legislatorPath;

            if (!string.IsNullOrEmpty(LegislatorPath))
            {
                // Preloads the five Aspose libraries only when Aspose.Words.dll is not yet in the
                // cache. Each is loaded without its referenced assemblies, and a file missing from
                // the folder is skipped.
                if (GetLoadedAssembly("Aspose.Words.dll") == null)
                {
                    addAssembly("Aspose.Pdf.dll", false);
                    addAssembly("Aspose.Pdf.Kit.dll", false);
                    addAssembly("Aspose.Words.dll", false);
                    addAssembly("Aspose.Cells.dll", false);
                    addAssembly("Aspose.Slides.dll", false);
                }

                // In the second group only the last library is loaded together with its referenced
                // assemblies; the first two are loaded alone.
                if (GetLoadedAssembly("Solmeren.OfficeMailbox.Services.dll") == null)
                {
                    addAssembly("Solmeren.Common.Cryptography.dll", false);
                    addAssembly("Solmeren.Licensing.dll", false);
                    addAssembly("Solmeren.OfficeMailbox.Services.dll", true);
                }
            }
        }

        /// <summary>
        /// A null result becomes default(T), for example 0 for int.
        /// </summary>
        public T InvokeMethod<T>(string assemblyName, string className, bool isStaticClass, string methodName, params object[] parameters) where T : struct
        {
            // The cast unboxes, so the result must be a boxed T exactly; for example, a boxed long
            // with T set to int throws InvalidCastException.
            object o = InvokeMethod(assemblyName, className, isStaticClass, methodName, parameters);
            if (o != null)
                return (T)o;
            else
                return default(T);
        }
        /// <summary>
        /// Adds ".dll" unless the name already ends in .dll or .exe, ignoring case: "Foo" becomes
        /// "Foo.dll", while "Foo.EXE" is kept. A cached assembly is returned at once; otherwise the
        /// file is loaded from LegislatorPath with its references. The result is null when the file
        /// is not there.
        /// </summary>
        private Assembly GetAssembly(string assemblyName)
        {
            string dllName = assemblyName.ToLower().EndsWith(".dll") || assemblyName.ToLower().EndsWith(".exe") ? assemblyName : assemblyName + ".dll";

            Assembly assembly = GetLoadedAssembly(dllName);
            if (assembly == null)
            {
                string dllPath = Path.Combine(LegislatorPath, dllName);
                if (File.Exists(dllPath))
                    assembly = addAssembly(dllName, true);
            }
            return assembly;
        }
        /// <summary>
        /// Static case: the first public static method whose name matches and whose arguments fit
        /// is invoked and its result is returned. Instance case: a new instance made with the
        /// parameterless constructor is called, and its result is returned.
        /// </summary>
        public object InvokeMethod(string assemblyName, string className, bool isStaticClass, string methodName, params object[] parameters)
        {
            Assembly a = GetAssembly(assemblyName);

            if (isStaticClass)
            {
                // The static case matches the simple type name exactly and case-sensitively,
                // ignoring the namespace, in every module. The instance case below compares names
                // case-insensitively.
                foreach (Module m in a.GetModules())
                {
                    Type[] types = m.GetTypes();
                    foreach (Type type in types)
                    {
                        if (type.Name == className)
                        {
                            // Each public static overload with the requested name is tried in
                            // turn; the first one whose arguments pass the checks is invoked.
                            MethodInfo[] methods = type.GetMethods(BindingFlags.Public | BindingFlags.Static);
                            foreach (MethodInfo mi in methods)
                            {
                                if (mi.Name == methodName)
                                {
                                    bool invalidParameters = false;
                                    ParameterInfo[] parametersInfo = mi.GetParameters();
                                    // A method without parameters is always a candidate. A method
                                    // with parameters is skipped when the argument array is null.
                                    if (parametersInfo.Length == 0 || parameters != null)
                                    {
                                        if (parametersInfo.Length != parameters.Length)
                                        {
                                            // Covers a method whose only parameter is a params array
                                            // of exactly the same array type: the whole argument
                                            // array is wrapped and passed as that one argument.
                                            if (parametersInfo.Length == 1 && parameters.GetType().IsArray && parametersInfo[parametersInfo.Length - 1].ParameterType.IsArray && parametersInfo[parametersInfo.Length - 1].ParameterType == parameters.GetType())
                                                return mi.Invoke(null, new object[] { parameters });
                                            else if (parametersInfo.Length > parameters.Length)
                                            {
                                                // Fills in trailing optional arguments. For M(string
                                                // a, int b = 5) called with ("x"), the required
                                                // count is 1, 2 > 1 and 1 >= 1, so the arguments
                                                // become ("x", 5). Fewer arguments than required, or
                                                // more arguments than parameters, skip the overload.
                                                int len = GetRequriedParametersLength(parametersInfo);
                                                if (parametersInfo.Length > len && parameters.Length >= len)
                                                    parameters = AppendOptionalParameters(parametersInfo, parameters);
                                                else
                                                    continue; //nie jest możliwe wykonanie w związku z parametrami
                                            }
                                            else
                                                continue; //nie jest możliwe wykonanie w związku z parametrami
                                        }

                                        // Null arguments pass without any check, and an argument
                                        // whose runtime type equals the parameter type passes at
                                        // once. Any other argument must pass one of the rules
                                        // below.
                                        if (parametersInfo.Length > 0 && !invalidParameters)
                                        {
                                            for (int i = 0; i < parametersInfo.Length; i++)
                                            {
                                                if (parameters[i] != null)
                                                {
                                                    Type type2 = parameters[i].GetType();
                                                    if (parametersInfo[i].ParameterType != type2)
                                                    {
                                                        bool verificationSuccess = false;
                                                        var t1 = parametersInfo[i].ParameterType.Name;
                                                        var t2 = type2.Name;

                                                        // Comparing names without "&" lets a by-ref
                                                        // parameter such as Int32& accept a boxed Int32. It
                                                        // also accepts any two types that share a simple
                                                        // name.
                                                        if (t1.Replace("&", "") == t2.Replace("&", ""))
                                                            verificationSuccess = true;

                                                        // A boxed int is accepted for any enum parameter,
                                                        // and any enum value is accepted for a parameter of
                                                        // type System.Enum.
                                                        if (!verificationSuccess && parametersInfo[i].ParameterType.IsEnum && type2 == typeof(int))
                                                            verificationSuccess = true;//enum

                                                        if (!verificationSuccess && parametersInfo[i].ParameterType == typeof(Enum) && type2.IsEnum)
                                                            verificationSuccess = true;

                                                        if (!verificationSuccess && parametersInfo[i].ParameterType.IsInterface)
                                                        {
                                                            //sprawdź, czy przekazany parametr implementuje podany interfejs
                                                            Type[] parameterTypeInterfaces = parameters[i].GetType().GetInterfaces();
                                                            foreach (Type parameterTypeInterface in parameterTypeInterfaces)
                                                            {
                                                                if (parametersInfo[i].ParameterType == parameterTypeInterface)
                                                                {
                                                                    verificationSuccess = true;
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        // Passes when the parameter type is any base class
                                                        // of the argument's type, for example a Stream
                                                        // parameter given a FileStream.
                                                        if (!verificationSuccess && isInInheritanceHierarchy(type2, parametersInfo[i].ParameterType))
                                                        {
                                                            verificationSuccess = true;
                                                            // A base-class match moves on to check the next
                                                            // argument.
                                                            continue;
                                                        }

                                                        // The first argument that fails marks the overload
                                                        // invalid and stops checking; the `continue` below
                                                        // then moves to the next overload.
                                                        if (!verificationSuccess)
                                                        {
                                                            invalidParameters = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            if (invalidParameters)
                                                continue;
                                        }
                                        // The call uses the array with any defaults already
                                        // appended. An exception thrown inside the target arrives
                                        // wrapped in TargetInvocationException.
                                        return mi.Invoke(null, parameters);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {                
                Type type = null;
                foreach (Type t in a.GetTypes())
                {
                    // Takes the first concrete class whose name matches regardless of case, so
                    // "myclass" finds MyClass.
                    if (t.IsClass && !t.IsAbstract && t.Name.ToLower() == className.ToLower())
                    {
                        type = t;
                        break;
                    }
                }
                if (type != null)
                {
                    // Creates the instance with no constructor arguments, then hands it to the
                    // InvokeMethod overload that takes an object.
                    object obj = a.CreateInstance(type.FullName, false, BindingFlags.CreateInstance, null, null, null, null);
                    return this.InvokeMethod(obj, methodName, parameters);
                }
                else
                    throw new Exception(string.Format("Nie znaleziono typu {0}!", className));
            }
            // Reached in the static case when no type, method or overload fitted.
            return null;
        }
        /// <summary>
        /// Uses the first type, in any module, whose simple name matches exactly. GetEvent returns
        /// null when no public event has that name, and the method returns null when no type
        /// matches.
        /// </summary>
        public System.Reflection.EventInfo GetStaticEvent(string assemblyName, string className, string eventName)
        {
            Assembly a = GetAssembly(assemblyName);

            foreach (Module m in a.GetModules())
            {
                Type[] types = m.GetTypes();
                foreach (Type type in types)
                {
                    if (type.Name == className)
                    {
                        return type.GetEvent(eventName);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// When T is a value type and the value is null, the unboxing cast throws instead of
        /// returning default(T).
        /// </summary>
        public T GetStaticPropertyValue<T>(string assemblyName, string className, string propertyName)
        {
            object value = GetStaticPropertyValue(assemblyName, className, propertyName);
            return (T)value;
        }
        /// <summary>
        /// Only the first type with the matching simple name is consulted. GetValue with a null
        /// target reads a static property.
        /// </summary>
        public object GetStaticPropertyValue(string assemblyName, string className, string propertyName)
        {
            Assembly a = GetAssembly(assemblyName);

            foreach (Module m in a.GetModules())
            {
                Type[] types = m.GetTypes();
                foreach (Type type in types)
                {
                    if (type.Name == className)
                    {
                        return type.GetProperty(propertyName).GetValue(null, null);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// In the instance case the field is read from a newly created object, so the result is
        /// whatever its constructor and field initializers set.
        /// </summary>
        public object GetFieldValue(string assemblyName, string className, bool isStaticClass, string fieldName)
        {
            Assembly a = GetAssembly(assemblyName);

            if(isStaticClass)
            {
                foreach (Module m in a.GetModules())
                {
                    Type[] types = m.GetTypes();
                    foreach (Type type in types)
                    {
                        if (type.Name == className)
                        {
                            return type.GetField(fieldName).GetValue(null);
                        }
                    }
                }
            }
            else
            {             
                Type type = null;
                foreach (Type t in a.GetTypes())
                {
                    if (t.IsClass && !t.IsAbstract && t.Name.ToLower() == className.ToLower())
                    {
                        type = t;
                        break;
                    }
                }
                if (type != null)
                {
                    object obj = a.CreateInstance(type.FullName, false, BindingFlags.CreateInstance, null, null, null, null);
                    return obj.GetType().GetField(fieldName).GetValue(obj);
                }
                else
                    throw new Exception(string.Format("Nie znaleziono typu {0}!", className));
            }
            return null;
        }
        public void SetFieldValue(string assemblyName, string className, bool isStaticClass, string fieldName, object value)
        {
            Assembly a = GetAssembly(assemblyName);

            // Unlike the getters, this loop does not stop at the first match. The field is set on
            // every type with that simple name in all modules.
            if (isStaticClass)
            {
                foreach (Module m in a.GetModules())
                {
                    Type[] types = m.GetTypes();
                    foreach (Type type in types)
                    {
                        if (type.Name == className)
                        {
                            type.GetField(fieldName).SetValue(null, value);
                        }
                    }
                }
            }
            else
            {
                Type type = null;
                foreach (Type t in a.GetTypes())
                {
                    if (t.IsClass && !t.IsAbstract && t.Name.ToLower() == className.ToLower())
                    {
                        type = t;
                        break;
                    }
                }
                if (type != null)
                {
                    object obj = a.CreateInstance(type.FullName, false, BindingFlags.CreateInstance, null, null, null, null);
                    obj.GetType().GetField(fieldName).SetValue(obj, value);
                }
                else
                    throw new Exception(string.Format("Nie znaleziono typu {0}!", className));                    
            }
        }
        /// <summary>
        /// The constructor is chosen by the runtime types of the arguments. A failure with an inner
        /// exception, such as one thrown by the constructor itself, is rethrown as that inner
        /// exception; a failure without one leads to a null return.
        /// </summary>
        public object GetClassInstance(string assemblyName, string className, params object[] parameters)
        {
            Assembly a = GetAssembly(assemblyName);

            Type type = null;
            foreach (Type t in a.GetTypes())
            {
                if (t.IsClass && !t.IsAbstract && t.Name.ToLower() == className.ToLower())
                {
                    type = t;
                    break;
                }
            }
            if (type != null)
            {
                try
                {
                    return a.CreateInstance(type.FullName, false, BindingFlags.CreateInstance, null, parameters, null, null);
                }
                catch (Exception ex)
                {
                    if (ex.InnerException != null)
                        throw ex.InnerException;
                }
            }
            else
                throw new Exception(string.Format("Nie znaleziono typu {0}!", className));

            return null;
        }

        /// <summary>
        /// Returns the index of the first optional parameter that has a non-null default. For (a, b
        /// = 1, c = 2) the result is 1. An optional parameter with a null default counts as
        /// required, so (a, string s = null) gives 2.
        /// </summary>
        private int GetRequriedParametersLength(ParameterInfo[] mip)
        {
            for (int i = 0; i < mip.Length; i++)
            {
                if (mip[i].IsOptional && mip[i].DefaultValue != null)
                    return i;
            }
            return mip.Length;
        }
        /// <summary>
        /// Appends defaults for the positions past the supplied arguments. With (a, b = 1, c = 2),
        /// ["x"] becomes ["x", 1, 2] and ["x", 7] becomes ["x", 7, 2]. Defaults that are null are
        /// not appended.
        /// </summary>
        private object[] AppendOptionalParameters(ParameterInfo[] mip, object[] parameters)
        {
            List<object> newParameterList = new List<object>();
            newParameterList.AddRange(parameters);

            for (int i = 0; i < mip.Length; i++)
            {
                if (i > (parameters.Length - 1))
                {
                    if (mip[i].IsOptional && mip[i].DefaultValue != null)
                        newParameterList.Add(mip[i].DefaultValue);
                }
            }
            return newParameterList.ToArray();
        }
        /// <summary>
        /// Compares only the file name of each cached assembly's Location, ignoring case, so
        /// "aspose.words.dll" matches a cached Aspose.Words.dll from any folder.
        /// </summary>
        private System.Reflection.Assembly GetLoadedAssembly(string libName)
        {
            return Assemblies.Where(x => Path.GetFileName(x.Location).ToLower() == libName.ToLower()).FirstOrDefault();
        }
        /// <summary>
        /// Walks the BaseType chain upward, so only strict ancestors count; the type itself is not
        /// compared, and a type whose chain ends without a match gives false.
        /// </summary>
        private bool isInInheritanceHierarchy(Type type, Type maybeInherit)
        {
            if (type.BaseType == maybeInherit)
                return true;

            if (type.BaseType != null)
                return isInInheritanceHierarchy(type.BaseType, maybeInherit);

            return false;
        }
        /// <summary>
        /// A display name such as "Foo, Version=..., Culture=neutral, PublicKeyToken=..." is cut at
        /// the first comma and becomes "Foo.dll". A name starting with "{" preloads the Aspose
        /// group and returns null, which leaves that request unresolved.
        /// </summary>
        private Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string name = args.Name;

            if (!name.EndsWith(".dll") && !name.EndsWith(".exe"))
            {
                string type = string.Empty;
                if (name.Contains(","))
                    type = name.Substring(0, name.IndexOf(','));
                else if (name.Contains("&"))
                    type = name.Substring(0, name.IndexOf('&'));
                else
                    type = name;

                if (type.StartsWith("{"))
                {
                    Assembly x1 = addAssembly("Aspose.Pdf.dll", false);
                    Assembly x2 = addAssembly("Aspose.Pdf.Kit.dll", false);
                    Assembly x3 = addAssembly("Aspose.Words.dll", false);
                    Assembly x4 = addAssembly("Aspose.Cells.dll", false);
                    Assembly x5 = addAssembly("Aspose.Slides.dll", false);

                    return null;
                }
                name = type + ".dll";
            }


            // The existence check strips ".resources" from satellite-resource names. When no file
            // is found the handler throws, and that exception surfaces from the load that
            // triggered it.
            string dllPath = Path.Combine(LegislatorPath, name);
            if (dllPath.EndsWith(".resources.dll"))
                dllPath = dllPath.Replace(".resources.dll", ".dll");

            if (File.Exists(dllPath))
            {
                return this.addAssembly(name);
            }
            else
                throw new System.Exception("Nie znaleziono powiązanej biblioteki " + args.Name + "!");
        }
        /// <summary>
        /// Returns the cached assembly when present; otherwise loads it with LoadFile from
        /// LegislatorPath, or returns null when the file is absent.
        /// </summary>
        private Assembly addAssembly(string dllName, bool loadReferenced = false)
        {
            Assembly asm = GetLoadedAssembly(dllName);
            if (asm == null)
            {
                string path = Path.Combine(LegislatorPath, dllName);
                if (File.Exists(path))
                {
                    asm = Assembly.LoadFile(path);
                    if (asm != null)
                    {
                        if (Assemblies.Where(x => x.FullName.Equals(asm.FullName)).Count() == 0)
                            Assemblies.Add(asm);

                        // With loadReferenced, each direct reference is loaded first by name
                        // through normal probing, and on failure from LegislatorPath as Name.dll.
                        // Failures are ignored, and references of references are not followed.
                        if (loadReferenced)
                        {
                            try
                            {
                                var refAsms = asm.GetReferencedAssemblies();
                                foreach (var refAsm in refAsms)
                                {
                                    try
                                    {
                                        var _asm = Assembly.Load(refAsm);
                                        if (_asm != null)
                                            if (Assemblies.Where(x => x.FullName.Equals(_asm.FullName)).Count() == 0)
                                                Assemblies.Add(_asm);
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            string _path = Path.Combine(LegislatorPath, refAsm.Name + ".dll");
                                            var _asm = Assembly.LoadFile(_path);
                                            if (_asm != null)
                                                if (Assemblies.Where(x => x.FullName.Equals(_asm.FullName)).Count() == 0)
                                                    Assemblies.Add(_asm);
                                        }
                                        catch { }
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            return asm;
        }

    }
}
