// Stand-in for Ninject and Ninject.Web.Common, which no registry serves: only the members that
// App_Start/NinjectWebCommon.cs uses. The kernel hands its bindings on to Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace Ninject
{
    public interface IContext { }

    public interface IBindingToSyntax<T>
    {
        void To<TImplementation>() where TImplementation : T;
        void ToMethod(Func<IContext, T> method);
    }

    public interface IKernel : IDisposable
    {
        IBindingToSyntax<T> Bind<T>();
        object TryGet(Type service);
        IEnumerable<object> GetAll(Type service);
    }

    public class StandardKernel : IKernel
    {
        readonly ServiceCollection services = new ServiceCollection();
        ServiceProvider provider;

        ServiceProvider Provider => provider ?? (provider = services.BuildServiceProvider());

        public IBindingToSyntax<T> Bind<T>() => new Binding<T>(services);

        // as in Ninject, a concrete type that nothing binds is built with what its constructor asks for
        public object TryGet(Type service) =>
            Provider.GetService(service) ?? (service.IsAbstract ? null : ActivatorUtilities.CreateInstance(Provider, service));

        public IEnumerable<object> GetAll(Type service) => Provider.GetServices(service);

        public void Dispose() => provider?.Dispose();

        class Binding<T> : IBindingToSyntax<T>
        {
            readonly ServiceCollection services;

            public Binding(ServiceCollection services) { this.services = services; }

            public void To<TImplementation>() where TImplementation : T => services.AddTransient(typeof(T), typeof(TImplementation));

            public void ToMethod(Func<IContext, T> method) => services.AddTransient(typeof(T), sp => method(null));
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        static IKernel kernelInstance;

        public IKernel Kernel => kernelInstance;

        // MVC creates each controller through the kernel from here on
        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernelInstance = createKernelCallback();
            DependencyResolver.SetResolver(kernelInstance.TryGet, kernelInstance.GetAll);
        }

        public void ShutDown()
        {
            kernelInstance?.Dispose();
            kernelInstance = null;
        }
    }

    // Starts the kernel's IHttpModule bindings with each HttpApplication.
    public sealed class NinjectHttpModule : IHttpModule
    {
        IEnumerable<object> modules = new object[0];

        public void Init(HttpApplication context)
        {
            modules = new Bootstrapper().Kernel.GetAll(typeof(IHttpModule));
            foreach (IHttpModule module in modules) module.Init(context);
        }

        public void Dispose()
        {
            foreach (IHttpModule module in modules) module.Dispose();
        }
    }

    // In Ninject these end request-scoped objects and inject into the HttpApplication;
    // no binding here is request-scoped and nothing is injected into the application, so they have nothing to do.
    public sealed class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }

    public sealed class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }
}
