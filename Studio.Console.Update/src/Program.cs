using System;
using System.ServiceModel;

namespace Studio.Console.Update
{
    class Program
    {
        static void Main(string[] args)
        {
            Uri uri = new Uri("http://localhost:8888/");
            var host = new ServiceHost(typeof(HelloService), uri);
            host.Open();

            System.Console.WriteLine("Service started.");
            System.Console.ReadKey();
        }
    }

    public class HelloService : IHelloContract
    {
        public void Hello()
        {
#if DEBUG
            System.Diagnostics.Debug.WriteLine("Hello, WCF Self Host!");
#endif
        }
    }

    [ServiceContract]
    interface IHelloContract
    {
        [OperationContract]
        void Hello();
    }
}
