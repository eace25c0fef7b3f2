/*
 * Storage member holding a list of image records and a next-update time, and raising a change
 * notification with the property's name whenever either is assigned.
 */
using System;
using System.Collections.Generic;
using LocalStorage.StorageMembers.BaseMember;

namespace LocalStorage.StorageMembers
{
    public class ProzoraImages : BaseStorageMember
    {
        /// <summary>
        /// Starts as an empty list so Images is never null before first assignment; adding to the
        /// list raises no notification, only replacing it does.
        /// </summary>
        private List<ImageInfo> _images = new List<ImageInfo>();
        private DateTime _nextUpdateTime;

        public List<ImageInfo> Images
        {
            get { return _images; }
            set
            {
                _images = value;
                NotifyPropertyChanged("Images");
            }
        }

        public DateTime NextUpdateTime
        {
            get { return _nextUpdateTime; }
            set
            {
                _nextUpdateTime = value;
                NotifyPropertyChanged("NextUpdateTime");
            }
        }
    }
}
