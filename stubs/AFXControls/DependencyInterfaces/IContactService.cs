// Stands in for the AFXControls library: its contact service (a platform implements it).
namespace AFXControls.DependencyInterfaces
{
    /// <summary>
    /// Opens the device's dialer or mail composer.
    /// </summary>
    public interface IContactService
    {
        /// <summary>Opens the dialer with the number.</summary>
        void OpenDial(string phoneNumber);

        /// <summary>Opens the mail composer addressed to the address.</summary>
        void OpenMailApp(string emailAddress);
    }
}
