using System;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Carries the point id for screen events. It can be changed after construction.
    /// </summary>
    public class InterfaceEventArgs : EventArgs
    {
        public InterfaceEventArgs(int currentPointID)
        {
            CurrentPointID = currentPointID;
        }

        public int CurrentPointID { get; set; }
    }
}
