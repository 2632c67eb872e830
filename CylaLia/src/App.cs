/*
 * Registers MockDataStore as the IDataStore<Item> service in the shared ServiceLocator at startup.
 */
using CylaLia.Services;
using CylaLia.Helpers;
using CylaLia.Models;

namespace CylaLia
{
    public class App 
	{
		public static void Initialize()
		{
            ServiceLocator.Instance.Register<IDataStore<Item>, MockDataStore>();
        }
    }
}
