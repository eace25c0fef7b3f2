using System;

namespace Interfaces
{
    public class ServiceUpdateEventArgs : EventArgs
    {
        public ServiceUpdateEventArgs(bool isExtendedServiceListUpdated)
        {
            IsExtendedServiceListUpdated = isExtendedServiceListUpdated;
        }

        public bool IsExtendedServiceListUpdated { get; }
    }

    public class SkinUpdateEventArgs : EventArgs
    {
        public SkinUpdateEventArgs(string skinName)
        {
            SkinName = skinName;
        }

        public string SkinName { get; }
    }
}
