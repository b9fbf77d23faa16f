/*
 * Enumerates the zip compression choices, each with a fixed integer value.
 */
namespace NOAH3DataCollector
{
    enum ZipCompressionAssembly
    {
        None = 0,
        Java = 1,
        ICSharpLib = 2
    }
}
