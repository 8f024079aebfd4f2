// Stand-in for WebActivatorEx, which no registry serves: ASP.NET runs ActivationManager.Run before the site starts;
// it calls the methods that this assembly's PreApplicationStartMethod attributes name, and, when the site stops,
// those of its ApplicationShutdownMethod attributes.
using System;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public abstract class ActivationMethodAttribute : Attribute
    {
        readonly Type type;
        readonly string methodName;

        protected ActivationMethodAttribute(Type type, string methodName)
        {
            this.type = type;
            this.methodName = methodName;
        }

        public void InvokeMethod() =>
            type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : ActivationMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : ActivationMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            foreach (var start in typeof(ActivationManager).Assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>())
                start.InvokeMethod();
            // Mono's ASP.NET ends the site by unloading its AppDomain
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                foreach (var stop in typeof(ActivationManager).Assembly.GetCustomAttributes<ApplicationShutdownMethodAttribute>())
                    stop.InvokeMethod();
            };
        }
    }
}
