/*
 * Sets up the app's services and page map, then shows the main page. The first App in a process
 * registers the SQLite connection and local database with DependencyService, builds an Autofac
 * container, hands it to Resolver, and pairs each page type with its view model in ViewFactory.
 * Any later App skips all of that and reuses what is already set.
 */
using Autofac;
using Xamarin.Forms;

namespace NorviBex
{
    /// <summary>
    /// The start of the app: joins the services up once per process, then shows the main page.
    /// The phone registers its own IPasswordStore and IPlatformSettings before it creates App.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            if (!Resolver.IsSet)
            {
                DependencyService.Register<ISQLite, LocalSQLite>();
                DependencyService.Register<ILocalDb, LocalDb>();

                var builder = new ContainerBuilder();
                // These lambdas ask DependencyService each time the container resolves, so
                // IPlatformSettings is found as long as the platform registered it before its
                // first use.
                builder.Register(c => DependencyService.Get<ILocalDb>()).As<ILocalDb>();
                builder.Register(c => DependencyService.Get<IPlatformSettings>()).As<IPlatformSettings>();
                // Single instances: every view model that resolves a repository or the web service
                // shares one object, so ContactRepository's parsed cache is seen by all of them.
                builder.RegisterType<ContentRepository>().As<IContentRepository>().SingleInstance();
                builder.RegisterType<ScheduleRepository>().As<IScheduleRepository>().SingleInstance();
                builder.RegisterType<ContactRepository>().As<IContactRepository>().SingleInstance();
                builder.RegisterType<UserDetailsRepository>().As<IUserDetailsRepository>().SingleInstance();
                builder.RegisterType<NorviBexWebService>().As<INorviBexWebService>().SingleInstance();
                builder.RegisterType<UpdateContentLibrary>().As<IUpdateContentLibrary>().SingleInstance();
                // Not single: each resolve builds a new LoginService.
                builder.RegisterType<LoginService>().As<ILoginService>();
                Resolver.SetResolver(builder.Build());

                ViewFactory.Register<MainPage, MainPageViewModel>();
                ViewFactory.Register<LoginPage, LoginPageViewModel>();
                ViewFactory.Register<SettingsPage, SettingsPageViewModel>();
                ViewFactory.Register<VideoLibraryPage, VideoLibraryPageViewModel>();
                ViewFactory.Register<ContentItemPage, ContentItemPageViewModel>();
                ViewFactory.Register<SchedulePage, SchedulePageViewModel>();
                ViewFactory.Register<SessionPage, SessionViewModel>();
                ViewFactory.Register<VideoFeedbackPage, VideoFeedbackPageViewModel>();
            }

            MainPage = new NavigationPage(ViewFactory.CreatePage<MainPageViewModel>());
        }
    }
}
