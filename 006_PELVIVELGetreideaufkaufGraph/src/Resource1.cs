namespace PELVIVEL.Getreideaufkauf.Graph
{
    /// <summary>
    /// The graph's images under the second name the code uses (DrawableCharge reads
    /// Resource1.MainCollapse13/MainExpand13; inside this namespace Expander's Resource1 resolves
    /// here too): one set of images, kept in Properties.Resources.
    /// </summary>
    public class Resource1 : Properties.Resources
    {
    }
}
