using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorviBex
{
    /// <summary>
    /// Pairs each view model with its page; a page is created with a view model resolved from the
    /// container as its binding context.
    /// </summary>
    public static class ViewFactory
    {
        static Dictionary<Type, Type> pageTypes = new Dictionary<Type, Type>();

        public static void Register<TPage, TViewModel>() where TPage : Page
        {
            Resolver.RegisterViewModel<TViewModel>();
            pageTypes[typeof(TViewModel)] = typeof(TPage);
        }

        /// <summary>
        /// setViewModel hands the caller's data (a heading's children, an item, a session) to the
        /// view model before the page binds to it.
        /// </summary>
        public static Page CreatePage<TViewModel>(Action<TViewModel> setViewModel = null) where TViewModel : class
        {
            var viewModel = Resolver.Resolve<TViewModel>();
            setViewModel?.Invoke(viewModel);
            var page = (Page)Activator.CreateInstance(pageTypes[typeof(TViewModel)]);
            page.BindingContext = viewModel;
            return page;
        }
    }
}
