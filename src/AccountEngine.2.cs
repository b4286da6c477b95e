namespace DalnoVan.Service.Business
{
    /// <summary>
    /// Called with the new account when the account changes.
    /// </summary>
    public delegate void AccountChangedHandler(DalnoVan.Common.Entities.IAccountInfo newAccount);
}
