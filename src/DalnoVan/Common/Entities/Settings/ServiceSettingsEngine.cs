/*
 * Loads ServiceSettings.xml from the program's base directory the first time Instance is read,
 * then hands every caller the same ServiceSettings object. Nothing here writes changes back to the
 * file.
 */
#region Usings

using System;
using System.IO;
using System.Xml.Serialization;
using DalnoVan.Known.Objects.Framework;

#endregion

namespace DalnoVan.Common.Entities.Settings
{
    /// <summary>
    /// Holds the service settings, read once from ServiceSettings.xml beside the program.
    /// </summary>
    public class ServiceSettingsEngine : Singleton<ServiceSettingsEngine>
    {
        #region Fields

        private const string SettingsFileName = "ServiceSettings.xml";
        private readonly ServiceSettings settings;

        #endregion

        #region Constructors

        private ServiceSettingsEngine()
        {
            // AppContext.BaseDirectory keeps the path independent of the working directory. A
            // missing file throws here, and Lazy keeps rethrowing that failure on later reads of
            // Instance.
            using (FileStream stream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, SettingsFileName)))
            {
                settings = (ServiceSettings)new XmlSerializer(typeof(ServiceSettings)).Deserialize(stream);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the service settings.
        /// </summary>
        public ServiceSettings Settings
        {
            get { return settings; }
        }

        #endregion
    }
}
