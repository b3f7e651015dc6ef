// Stand-in for WebActivatorEx, which no registry serves: the two attributes that
// App_Start/NinjectWebCommon.cs uses. The named Start method runs before the application
// starts, the named Stop method when it shuts down.
using System;
using System.Reflection;
using System.Web.Hosting;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public abstract class MethodAttribute : Attribute
    {
        Type type; string methodName;
        protected MethodAttribute(Type type, string methodName)
        {
            this.type = type; this.methodName = methodName;
        }
        public void Invoke()
        {
            type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
        }
    }

    public sealed class PreApplicationStartMethodAttribute : MethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public sealed class ApplicationShutdownMethodAttribute : MethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public class ActivationManager : IRegisteredObject
    {
        public static void Run()
        {
            Invoke(typeof(PreApplicationStartMethodAttribute));
            HostingEnvironment.RegisterObject(new ActivationManager());
        }

        public void Stop(bool immediate)
        {
            Invoke(typeof(ApplicationShutdownMethodAttribute));
            HostingEnvironment.UnregisterObject(this);
        }

        static void Invoke(Type attributeType)
        {
            // Only attributes on this stub's own assembly are found, unlike WebActivatorEx, which
            // scans the application's assemblies.
            foreach (MethodAttribute a in typeof(ActivationManager).Assembly.GetCustomAttributes(attributeType, false))
                a.Invoke();
        }
    }
}
