using System.Runtime.Serialization;


namespace Garvifen.BusinessObjects.Bigmir
{
    /// <summary>
    /// Data members are the private fields, so renaming either field breaks existing serialized
    /// data.
    /// </summary>
    [DataContract(Name = "BigmirNews", Namespace = "")]
    public class BigmirNews
    {
        [DataMember]
        private string categoryName;

        [DataMember]
        private string newsText;



        public BigmirNews(string categoryName, string newsText)
        {
            this.categoryName = categoryName;
            this.newsText = newsText;
        }

        public BigmirNews()
        {
        }



        public string CategoryName { get { return categoryName; } set { categoryName = value; } }

        public string NewsText { get { return newsText; } set { newsText = value; } }

    }
}
