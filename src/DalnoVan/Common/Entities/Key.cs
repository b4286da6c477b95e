#region Usings

using System;

#endregion

namespace DalnoVan.Common.Entities
{
    /// <summary>
    /// The account's certificate key.
    /// </summary>
    [Serializable]
    public class Key
    {
    }
}
