/*
 * A storage member that declares nothing beyond BaseStorageMember.
 */
using LocalStorage.StorageMembers.BaseMember;

namespace LocalStorage.StorageMembers
{
    public class AfterStart : BaseStorageMember
    {
        public AfterStart()
        { }

    }
}
