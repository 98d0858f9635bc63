/*
 * Holds two compile-time names for the form receiver: the settings key for its security key and
 * its display name.
 */
using System;

namespace App.Support
{
    internal sealed class ReceiverConstants
    {
        internal const String SecurityKeySettingName = "ReceiverSecurityKey";
        internal const String FormReceiverName = "PDF/Mergician Form Receiver";
    }
}
