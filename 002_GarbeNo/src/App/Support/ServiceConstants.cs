/*
 * Holds a compile-time display name for the web service component.
 */
using System;

namespace App.Support
{
    internal sealed class ServiceConstants
    {
        internal const String WebServiceName = "PDF/Mergician WebService";
    }
}
