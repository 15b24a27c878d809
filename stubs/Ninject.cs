// Stand-in for Ninject, Ninject.Web.Common and Ninject.MVC5, which no registry here serves: the members that NinjectWebCommon calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject
{
    public interface IKernel : IDisposable
    {
        BindingToSyntax<T> Bind<T>();
        object Get(Type type);
    }

    public class BindingToSyntax<T>
    {
        internal StandardKernel kernel;

        public void To<TImplementation>() where TImplementation : T
        {
            kernel.bindings[typeof(T)] = () => kernel.Get(typeof(TImplementation));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            kernel.bindings[typeof(T)] = () => method(kernel);
        }
    }

    public class StandardKernel : IKernel
    {
        internal readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        public BindingToSyntax<T> Bind<T>()
        {
            return new BindingToSyntax<T> { kernel = this };
        }

        public object Get(Type type)
        {
            Func<object> binding;
            if (bindings.TryGetValue(type, out binding))
                return binding();
            var constructor = type.IsAbstract ? null : type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            var arguments = constructor == null ? null : constructor.GetParameters().Select(p => Get(p.ParameterType)).ToArray();
            // Returns null for a type it can't build, where Ninject's Get throws an
            // ActivationException.
            return arguments == null || arguments.Contains(null) ? null : constructor.Invoke(arguments);
        }

        public void Dispose()
        {
            bindings.Clear();
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        static IKernel kernel;

        public IKernel Kernel { get { return kernel; } }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            // GetServices always yields nothing here, unlike Ninject, which resolves every
            // matching binding.
            DependencyResolver.SetResolver(kernel.Get, type => Enumerable.Empty<object>());
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        /// <summary>
        /// Empty here, whereas Ninject's module releases request-scoped objects when each request
        /// ends.
        /// </summary>
        public void Init(HttpApplication application) { }
        public void Dispose() { }
    }

    public class NinjectHttpModule : OnePerRequestHttpModule { }

    public class HttpApplicationInitializationHttpModule : OnePerRequestHttpModule { }
}
