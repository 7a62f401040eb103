// Hosts the stand-in gallery service with WCF on 127.0.0.1 at a free port.
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using dorbevo.TemplateGallery;
using dorbevo.TemplateGallery.Serialization;

namespace GalleryServer
{
    public class GalleryHost : IDisposable
    {
        public readonly GalleryService Service = new GalleryService();
        public readonly string Url;
        private readonly ServiceHost host;

        public GalleryHost()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port + "/GalleryManagerService.svc";
            host = new ServiceHost(Service);
            var endpoint = host.AddServiceEndpoint(typeof(IGalleryManager), new WSHttpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue }, Url);
            // Mono's service description holds neither the default serializer behaviour nor the contract's
            // CyclicReferencesAware attribute, so the stand-in adds the one and applies the other itself.
            foreach (var operation in endpoint.Contract.Operations)
                operation.Behaviors.Add(new DataContractSerializerOperationBehavior(operation));
            new CyclicReferencesAwareContractBehavior(true).ApplyDispatchBehavior(endpoint.Contract, endpoint, null);
            host.Open();
        }

        public void Dispose()
        {
            host.Close();
        }

        public static void Main(string[] args)
        {
            using (var gallery = new GalleryHost())
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                    gallery.Service.AddUser(args[i], args[i + 1], args[i]);
                Console.WriteLine(gallery.Url);
                Console.ReadLine();
            }
        }
    }
}
