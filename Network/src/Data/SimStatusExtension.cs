namespace Network.Data
{
    public static class SimStatusExtension
    {
        /// <summary>
        /// Text for statuses that need action; other statuses give an empty string.
        /// </summary>
        public static string HumanReadableStatus(this SimStatus status)
        {
            switch (status)
            {
                case SimStatus.Missing:
                    return "Отсутствует Sim карта";
                case SimStatus.PinNeeded:
                    return "Необходимо отключить проверку Pin кода";
                case SimStatus.PukNeeded:
                    return "Sim карта заблокирована. Необходимо разблокировать Sim карту вводом Puk кода";
                case SimStatus.Pin2Needed:
                    return "Необходимо отключить проверку Pin2 кода";
                case SimStatus.Puk2Needed:
                    return "Sim карта заблокирована. Необходимо разблокировать Sim карту вводом Puk2 кода";
                default:
                    return string.Empty;
            }
        }
    }
}
