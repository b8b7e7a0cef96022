namespace EvteRio
{
    using System;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Windows.Forms;

    using Autofac;

    using EvteRio.Contracts;
    using EvteRio.Controller;
    using EvteRio.Data;
    using EvteRio.Forms;
    using EvteRio.IO;

    using VELVORA.Core.Contracts;
    using VELVORA.Core.Contracts.Data;
    using VELVORA.Core.Forms;
    using VELVORA.GEObüro.Contracts.Dokumente;
    using VELVORA.GEObüro.Data;
    using VELVORA.GEObüro.Data.OleDb;
    using VELVORA.GEObüro.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main(
            string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (var container = BuildContainer(args, ConfigurationManager.AppSettings))
            {
                var exceptionHandler = container.Resolve<IExceptionHandler>();
                Application.ThreadException += (_, e) => exceptionHandler.HandleException(e.Exception);
                container.Resolve<MainViewModel>().SelectedAuftragId = container.Resolve<CommandLineParameter>().AuftragId;
                Application.Run(container.Resolve<MainForm>());
            }
        }

        public static IContainer BuildContainer(
            string[] args,
            NameValueCollection settings)
        {
            var commandLineParameter = new CommandLineParameter(args);
            var builder = new ContainerBuilder();
            builder.RegisterAssemblyTypes(typeof(Program).Assembly)
                   .Where(type => type.Namespace == "EvteRio.Controller" || type.Namespace == "EvteRio.Data" || type.Namespace == "EvteRio.Services")
                   .AsSelf()
                   .AsImplementedInterfaces()
                   .SingleInstance()
                   .WithParameter("geoBüroVersion", typeof(GEObüroMain).Assembly.GetName().Version.ToString());
            builder.RegisterInstance(commandLineParameter);
            builder.RegisterInstance(new Parameter(settings, commandLineParameter.UserId));
            builder.Register(_ => new UdlDbConnector(commandLineParameter.UdlFile)).As<IDbConnector>().SingleInstance();
            builder.RegisterType<MessageBoxUserCommunicator>().As<IUserCommunicator>().SingleInstance();
            builder.RegisterType<DokumentenManagement>().As<IDokumentenManagement>().SingleInstance();
            builder.RegisterType<MainForm>();
            return builder.Build();
        }
    }
}
