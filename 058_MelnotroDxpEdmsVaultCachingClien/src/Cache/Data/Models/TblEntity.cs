/*
 * Base for cache rows: serialized content bytes plus update and expiry times.
 */
using System;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

internal class TblEntity
{
    public byte[] Content { get; set; }
    public DateTime UpdatedAt { get; set; }
    public DateTime ExpireAt { get; set; }
}
