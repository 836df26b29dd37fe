namespace Selletor.CloudBackup.Common.DomainModel
{
    /// <summary>
    /// Settings of the application, saved to ApplicationConfig.xml.
    /// </summary>
    public class ApplicationSettings : Settings
    {
    }
}
