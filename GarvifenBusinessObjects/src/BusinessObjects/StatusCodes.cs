namespace BusinessObjects
{
    /// <summary>
    /// Possible payment statuses
    /// </summary>
    public enum StatusCodes
    {
        /// <summary>
        /// Unknown status
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Payment has been opened on the terminal
        /// </summary>
        OpenedOnKiosk = 0,

        /// <summary>
        /// Payment has been closed on the terminal
        /// </summary>
        ClosedOnKiosk = 1,

        /// <summary>
        /// Payment has been received on gateway (MDS, BNC)
        /// </summary>
        Received = 2,

        /// <summary>
        /// Payment is ready for processing
        /// </summary>
        ReadyForProcessing = 3,

        /// <summary>
        /// Static. The payment should not have this status!!!
        /// </summary>
        PlacedToQueue = 4,

        /// <summary>
        /// Static. The payment should not have this status!!!
        /// </summary>
        Processing = 5,


        /// <summary>
        /// Values 6 to 8 are final processing outcomes.
        /// </summary>
        ProcessedWithErrorReadyToReprocess = 6,
        ProcessedWithError = 7,
        SuccessfullyProcessed = 8,

        /// <summary>
        /// The payment is ready to be further (re-)processed
        /// </summary>
        ReadyToReprocess = 9,

        /// <summary>
        /// Static. The payment should not have this status!!!
        /// </summary>
        ReadyToGetStatus = 10,

        /// <summary>
        /// The payment needs to be canceled in Favorite XML
        /// </summary>
        CancelRequired = 11,

        /// <summary>
        /// The payment has been canceled by the terminal
        /// </summary>
        Canceled = 12,

        /// <summary>
        /// The payment needs to be further adjusted by operator
        /// </summary>
        KioskAdjustment = 13,

        /// <summary>
        /// The payment needs to be analized manually
        /// </summary>
        ManualAnalysis = 14,

        /// <summary>
        /// The payment has received statuses from Verification Server:
        ///         psFavoriteBlockedByXmlServer = 901,
        ///         psFavoriteBlockedByXmlAndKiosk = 903,
        /// </summary>
        BlockedOnXml = 15,

        /// <summary>
        /// The payment has received statuses from Verification Server:
        ///         psFavoritePaymentCanceledByClient = 950,
        ///         psFavoritePaymentCanceledByKiosk = 954
        /// </summary>
        BlockedOnKiosk = 16,

        /// <summary>
        /// The payment has received statuses from Verification Server:
        ///         psFavoriteMoneyWasNotReceived = 901,
        ///         psFavoriteWaitingForMoney = 902,
        ///         psFavoriteBlockedByXmlAndKiosk = 903,
        /// </summary>
        WaitingForMoney = 17,

        /// <summary>
        /// The payment has received statuses from Verification Server:
        ///         psFavoriteCheckingRequisites = 910
        /// </summary>
        CheckingRequisites = 18,

        /// <summary>
        /// The payment has received statuses from Verification Server:
        ///         psFavoriteDataWasReceived = 911
        /// </summary>
        RefillAllowed = 19,

        /// <summary>
        /// The payment has received statuses from Verification Server:
        ///         psFavoriteSubscriberNotFound = 930,
        ///         psFavoriteDuplicateCheckLimits = 931,
        /// </summary>
        SubscriberNotFound = 20,

        /// <summary>
        /// The payment should not have this status!!!
        /// </summary>
        MoneyNotReceived = 21,

        /// <summary>
        /// The payment has been assigned the critical error code on kiosk
        /// </summary>
        SetToCriticalError = 22,

        /// <summary>
        /// The payment has been processed (from terminal perspective)
        /// </summary>
        SetToProcessed = 23,

        /// <summary>
        /// Values 24 to 28 are fraud and limit holds.
        /// </summary>
        SuspicionOfFraud = 24,
        LimitsOccurred = 25,
        FraudDetected = 26,
        FinMonitoring = 27,
        Fraud = 28,

        /// <summary>
        /// The money has been refunded to Client for the Payment
        /// </summary>
        Refund = 29,

        /// <summary>
        /// Keep these numbers stable, because they are stored as StatusCodeId.
        /// </summary>
        Fishing = 30
    }
}
