/*
 * Proxy authentication modes (none, NTLM or custom), numbered 0 to 2 to match the COM side.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("C8F6AC73-AF0E-4A89-A582-5C5A9A8B0DF7")]
    public enum ProxyAuthType
    {
        ProxyAuthTypeNone = 0,
        ProxyAuthTypeNTLM = 1,
        ProxyAuthTypeCustom = 2,
    }
}
