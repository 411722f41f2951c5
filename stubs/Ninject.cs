// Stand-in for Ninject and Ninject.Web.Common (not served by NuGet): the kernel keeps its bindings in a service
// collection of Microsoft.Extensions.DependencyInjection and hands resolving on to its service provider; the
// Bootstrapper makes that kernel MVC's dependency resolver, so controllers are built with the bound models.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace Ninject
{
    public interface IKernel : IServiceProvider, IDisposable
    {
        Binding<T> Bind<T>();
    }

    public class Binding<T>
    {
        readonly IServiceCollection services;

        internal Binding(IServiceCollection services)
        {
            this.services = services;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            services.AddTransient(typeof(T), typeof(TImplementation));
        }

        public void ToMethod(Func<IServiceProvider, T> method)
        {
            services.AddTransient(typeof(T), provider => method(provider));
        }
    }

    public class StandardKernel : IKernel
    {
        readonly ServiceCollection services = new ServiceCollection();
        ServiceProvider provider;

        public Binding<T> Bind<T>()
        {
            return new Binding<T>(services);
        }

        // As Ninject does, a class that nothing binds (a controller, a view) is built with what the kernel binds.
        public object GetService(Type type)
        {
            provider = provider ?? services.BuildServiceProvider();
            if (type.IsAbstract || services.Any(s => s.ServiceType == type))
            {
                return provider.GetService(type);
            }
            return ActivatorUtilities.CreateInstance(provider, type);
        }

        public void Dispose()
        {
            provider?.Dispose();
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        static IKernel kernel;

        public IKernel Kernel => kernel;

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernel = createKernelCallback();
            DependencyResolver.SetResolver(kernel.GetService,
                type => (IEnumerable<object>)kernel.GetService(typeof(IEnumerable<>).MakeGenericType(type)));
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    // Starts every IHttpModule that the kernel binds with each application instance.
    public class NinjectHttpModule : IHttpModule
    {
        IEnumerable<IHttpModule> modules = new IHttpModule[0];

        public void Init(HttpApplication context)
        {
            modules = new Bootstrapper().Kernel.GetServices<IHttpModule>();
            foreach (var module in modules)
            {
                module.Init(context);
            }
        }

        public void Dispose()
        {
            foreach (var module in modules)
            {
                module.Dispose();
            }
        }
    }

    // Nothing is bound per request or injected into the application here, so these two have no work to do.
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }

    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }
}
