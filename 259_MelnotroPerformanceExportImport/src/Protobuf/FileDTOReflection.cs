/*
 * Builds, once per process, the protobuf file descriptor for the FileDTO message. The static
 * constructor decodes an embedded serialized descriptor and links it to the descriptors of the six
 * files it imports. It also maps the descriptor to the FileDTO class, its parser and its six
 * property names.
 */
namespace Melnotro.Performance.ExportImport.Protobuf
{
    using System;

    using Google.Protobuf;
    using Google.Protobuf.Reflection;


    /// <summary>
    /// Holder for reflection information of the file DTO message.
    /// </summary>
    public static class FileDTOReflection
    {
        /// <summary>
        /// Set only by the static constructor, which runs before Descriptor is first read.
        /// </summary>
        private static FileDescriptor descriptor;


        /// <summary>
        /// File descriptor of the file DTO message.
        /// </summary>
        public static FileDescriptor Descriptor
        {
            get { return descriptor; }
        }


        static FileDTOReflection()
        {
            // The descriptor bytes are kept as base64 pieces that are joined and then decoded.
            byte[] descriptorData = Convert.FromBase64String(string.Concat(
                "Cg1GaWxlRFRPLnByb3RvEgNQQ0IaE0ZpbGVIZWFkZXJEVE8ucHJvdG8aE1Bh",
                "cmFtZXRlcnNEVE8ucHJvdG8aEE1vZHVsZXNEVE8ucHJvdG8aD0ZyYW1lc0RU",
                "Ty5wcm90bxoPU3RhY2tzRFRPLnByb3RvGhBTYW1wbGVzRFRPLnByb3RvItkB",
                "CgdGaWxlRFRPEiIKBmhlYWRlchgBIAEoCzISLlBDQi5GaWxlSGVhZGVyRFRP",
                "EiYKCnBhcmFtZXRlcnMYAiABKAsyEi5QQ0IuUGFyYW1ldGVyc0RUTxIgCgdt",
                "b2R1bGVzGAMgASgLMg8uUENCLk1vZHVsZXNEVE8SHgoGZnJhbWVzGAQgASgL",
                "Mg4uUENCLkZyYW1lc0RUTxIeCgZzdGFja3MYBSABKAsyDi5QQ0IuU3RhY2tz",
                "RFRPEiAKB3NhbXBsZXMYBiABKAsyDy5QQ0IuU2FtcGxlc0RUT0IrqgIoQWx0",
                "aXVtLlBlcmZvcm1hbmNlLkV4cG9ydEltcG9ydC5Qcm90b2J1ZmIGcHJvdG8z"));

            // The imported files' descriptors are passed in and must already be built so that type
            // references across files resolve. Property names are matched to the message fields in
            // order. The remaining null arguments declare no oneof, enum, extension or nested-type
            // information.
            descriptor = FileDescriptor.FromGeneratedCode(
                descriptorData,
                new FileDescriptor[]
                {
                    FileHeaderDTOReflection.Descriptor,
                    ParametersDTOReflection.Descriptor,
                    ModulesDTOReflection.Descriptor,
                    FramesDTOReflection.Descriptor,
                    StacksDTOReflection.Descriptor,
                    SamplesDTOReflection.Descriptor
                },
                new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[]
                {
                    new GeneratedClrTypeInfo(
                        typeof(FileDTO),
                        FileDTO.Parser,
                        new[] { "Header", "Parameters", "Modules", "Frames", "Stacks", "Samples" },
                        null,
                        null,
                        null,
                        null)
                }));
        }
    }
}
