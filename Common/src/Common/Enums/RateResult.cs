/*
 * Three rating states, stored by AppDataModel and returned by IRateApp.RateApp.
 */
namespace Common.Enums
{
    public enum RateResult
    {
        Ask,
        Rate,
        DontRate
    }
}
