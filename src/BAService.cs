/*
 * Holds a process-wide list of objects that need initializing and runs them together. Objects join
 * through RegisterIniObject, and Ininialize then calls each one's own Ininialize in the order they
 * were registered. The class also caches the BACulture object taken from the remote BAClient.
 */
#region Usings

using System.Collections.Generic;
using DalnoVan.Common.Entities;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Service.Factory;
using DalnoVan.Resources.Constants.Language;
using DalnoVan.Service.Business.Impl;
using DalnoVan.Service.Business.Interfaces;
using DalnoVan.Service.Business.Progress;
using DalnoVan.Service.Communication;
using DalnoVan.WebService.BAService;
using DalnoVan.Utils;
using AccountInfo = DalnoVan.WebService.BAService.AccountInfo;

#endregion

namespace DalnoVan.Service.Business
{
    internal class BAService : Singleton<BAService>, IInitializable
    {
        #region Fields

        /// <summary>
        /// Filled only through RegisterIniObject. The list keeps registration order and accepts the
        /// same object twice, in which case Ininialize calls it twice.
        /// </summary>
        private readonly IList<IInitializable> _iniList = new List<IInitializable>();
        private readonly IServerRemoteObjectsFatory _remObjsFactory = FactoryManager.Instance.ServerRemoteObjectsFatory;
        private IBACulture _BACCulture;

        #endregion

        #region Properties
        
        public IBACulture BACulture
        {
            get
            {
                // Fetched on first read and then reused; if the client returns null, the next read
                // fetches again.
                if (_BACCulture == null)
                {
                    _BACCulture = _remObjsFactory.BAClient.BACulture;
                }
                return _BACCulture;
            }
        }
        #endregion

        #region Private Constructor

        private BAService()
        {
        }

        #endregion

        #region Methods

        public void RegisterIniObject(IInitializable iniObject)
        {
            _iniList.Add(iniObject);
        }

        public void Ininialize()
        {
            // Runs in registration order. An exception from one object stops the loop, so objects
            // later in the list are not initialized.
            foreach (IInitializable iniObject in _iniList)
            {
                iniObject.Ininialize();
            }
        }

        #endregion
    }
}
