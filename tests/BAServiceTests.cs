/*
 * Checks that BAService runs its registered initializers in registration order when Ininialize is
 * called. It also checks that its culture is read from the client object until the GUI sets one,
 * and that later sets are then ignored.
 */
#region Usings

using System.Collections.Generic;
using DalnoVan.Remoting.Service;
using DalnoVan.Remoting.Service.Factory;
using DalnoVan.Resources.Constants.Language;
using DalnoVan.Service.Business;
using DalnoVan.Service.Business.Interfaces;
using Xunit;

#endregion

namespace DalnoVan.Service.Tests
{
    public class BAServiceTests
    {
        [Fact]
        public void InitializesRegisteredObjectsOnceInOrder()
        {
            List<string> initialized = new List<string>();
            BAService.Instance.RegisterIniObject(new Initializable("first", initialized));
            BAService.Instance.RegisterIniObject(new Initializable("second", initialized));

            BAService.Instance.Ininialize();

            Assert.Equal(new[] { "first", "second" }, initialized);
        }

        [Fact]
        public void CultureIsReadUntilTheGuiSetsOneThenKept()
        {
            BAClient client = FactoryManager.Instance.ServerRemoteObjectsFatory.BAClient;
            // This holds only while nothing earlier in the process has set a culture, since
            // BAService is a singleton.
            Assert.Null(BAService.Instance.BACulture);
            Culture culture = new Culture();
            client.BACulture = culture;
            Assert.Same(culture, BAService.Instance.BACulture);
            client.BACulture = new Culture();
            // The second set is ignored and the first culture stays.
            Assert.Same(culture, BAService.Instance.BACulture);
        }

        /// <summary>
        /// Adds its name on each Ininialize call, so the list shows both the order and the number
        /// of calls.
        /// </summary>
        private class Initializable : IInitializable
        {
            private readonly string name;
            private readonly List<string> initialized;

            public Initializable(string name, List<string> initialized)
            {
                this.name = name;
                this.initialized = initialized;
            }

            public void Ininialize()
            {
                initialized.Add(name);
            }
        }

        private class Culture : IBACulture
        {
        }
    }
}
