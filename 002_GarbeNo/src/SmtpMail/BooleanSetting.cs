/*
 * Disabled is zero, so default(BooleanSetting) is Disabled.
 */
namespace SmtpMail
{
    public enum BooleanSetting
    {
        Disabled = 0,

        Enabled = 1
    }
}
