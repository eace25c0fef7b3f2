namespace Garvifen.BusinessObjects.Button
{
    public class ButtonType
    {
        public int ID { get; set; } 

        public string Name { get; set; }
    }
}
