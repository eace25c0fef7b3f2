/*
 * Plain holder for an image's name, file name and file hash.
 */
namespace LocalStorage.StorageMembers.BaseMember
{
    public class ImageInfo
    {
       public string Name { get; set; }
       public string FileName { get; set; }
       public string FileHash { get; set; }
    }
}
