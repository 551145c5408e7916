/*
 * Two-valued result code where CreateAnother is 1 and Other, as 0, is the enum's default value.
 */
namespace TarTolEditor.Data
{
    public enum GenerationResult
    {
        CreateAnother = 1,
        Other = 0
    }
}
