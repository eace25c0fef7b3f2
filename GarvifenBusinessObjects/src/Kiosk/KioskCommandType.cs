namespace Garvifen.BusinessObjects.Kiosk
{
    /// <summary>
    /// The terminal server's commands (KioskCommand.CommandID), one per command handler of the
    /// kiosk's remote controller, named after it.
    /// </summary>
    public enum KioskCommandType
    {
        UpdateDetailsDictionary = 1,
        UpdateAddressTable = 2,
        UpdateBillAcceptInfos = 3,
        UpdateLanguages = 4,
        UpdatePlayList = 5,
        UpdateStatisticsTypes = 6,
        UpdateSurvey = 7,
        UpdateUsers = 8,
        UpdateVirtualTokensBinsList = 9,
        UpdateTerminalEvaluationSettings = 10,
        UpdateServices = 11,
        UpdateService = 12,
        UpdatePaymentMethods = 13,
        UpdateUiResources = 14,
        DownloadBanners = 15,
        DownloadFilm = 16,
        UpdateKioskProperties = 17,
        UpdateKioskConfiguration = 18,
        UpdateNfcSettings = 19,
        UpdateSkin = 20,
        UpdateTerminalActivitySettings = 21,
        UpdateEnableRoute = 22,
        UpdateVirtualPortSecurity = 23,
        RestartOS = 24,
        ShutdownOS = 25,
        RestartSoftware = 26,
        UpdateSoftware = 27,
        UpdateWatchdog = 28,
        GenerateCertificate = 29,
        ReinitializeValidator = 30,
        PerformRemoteEncashment = 31,
        SendLogsToServer = 32,
        ExecuteQuery = 33
    }
}
