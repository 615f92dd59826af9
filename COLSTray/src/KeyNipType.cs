/*
 * Four NIP check modes: unchecked firm or partner, checked firm or multi-firm.
 */
namespace COLSTray
{
    public enum KeyNipType
    {
        NoCheckFirmKey,
        NoCheckPartnerKey,
        CheckFirmKey,
        CheckMultiFirmKey
    }
}
