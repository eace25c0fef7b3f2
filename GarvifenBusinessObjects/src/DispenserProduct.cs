/*
 * Pairs an integer Id with an integer Value; the only constructor requires both.
 */
namespace Garvifen.BusinessObjects
{
    public class DispenserProduct
    {
        public DispenserProduct(int id, int value)
        {
            Id = id;
            Value = value;
        }

        public int Id { get; set; }
        public int Value { get; set; }
    }
}
