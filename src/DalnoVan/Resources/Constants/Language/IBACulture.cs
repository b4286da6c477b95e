namespace DalnoVan.Resources.Constants.Language
{
    /// <summary>
    /// The culture that the GUI hands to the service.
    /// </summary>
    public interface IBACulture
    {
    }
}
