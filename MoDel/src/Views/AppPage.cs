namespace MoDel.Views
{
    /// <summary>
    /// The entries of the main menu; the value is the Id of the menu item MainMenu switches on.
    /// An Id MainMenu does not name (Support) opens the support dialog.
    /// </summary>
    public enum AppPage
    {
        ProfilePage,
        StatusPage,
        Settings,
        SendDiagsPage,
        PrivacyStatement,
        TermsAndConditions,
        Support,
        LogoutPage,
        CloseApplication
    }
}
