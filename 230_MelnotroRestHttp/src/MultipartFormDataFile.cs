/*
 * Bundles a file name, content type and data stream into one immutable value.
 */
namespace Melnotro.Rest.Http;

using System.IO;

public sealed record MultipartFormDataFile(string FileName, string ContentType, Stream FileStream);
