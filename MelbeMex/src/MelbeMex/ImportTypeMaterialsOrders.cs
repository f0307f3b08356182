/*
 * Four import kinds numbered 0 to 3; an unset field holds Order.
 */
namespace MelbeMex
{
    public enum ImportTypeMaterialsOrders
    {
        Order = 0,
        Debiting = 1,
        Reservation = 2,
        MatDelNaloga = 3
    }
}
