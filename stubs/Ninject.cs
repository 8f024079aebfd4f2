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
        IBindingInSyntax To<TImplementation>() where TImplementation : T;
        void ToMethod(Func<IContext, T> method);
    }

    public interface IBindingInSyntax
    {
        void InRequestScope();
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
            RequestProvider.GetService(service) ?? (service.IsAbstract ? null : ActivatorUtilities.CreateInstance(RequestProvider, service));

        // the current request's scope, which OnePerRequestHttpModule ends
        IServiceProvider RequestProvider
        {
            get
            {
                var items = HttpContext.Current.Items;
                var scope = (IServiceScope)(items[typeof(IServiceScope)] ?? (items[typeof(IServiceScope)] = Provider.CreateScope()));
                return scope.ServiceProvider;
            }
        }

        public IEnumerable<object> GetAll(Type service) => Provider.GetServices(service);

        public void Dispose() => provider?.Dispose();

        class Binding<T> : IBindingToSyntax<T>, IBindingInSyntax
        {
            readonly ServiceCollection services;

            public Binding(ServiceCollection services) { this.services = services; }

            public IBindingInSyntax To<TImplementation>() where TImplementation : T
            {
                services.AddTransient(typeof(T), typeof(TImplementation));
                return this;
            }

            // one object a request, disposed when the request ends
            public void InRequestScope() =>
                services[services.Count - 1] = ServiceDescriptor.Scoped(typeof(T), services[services.Count - 1].ImplementationType);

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

    // Ends the request's scope when the request ends, disposing the objects bound InRequestScope.
    public sealed class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) =>
            context.EndRequest += (sender, e) => (context.Context.Items[typeof(IServiceScope)] as IDisposable)?.Dispose();

        public void Dispose() { }
    }

    // In Ninject this injects into the HttpApplication; nothing is injected into the application here, so it has nothing to do.
    public sealed class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }
}
