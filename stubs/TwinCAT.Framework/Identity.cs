// Stand-in for the host framework's product identity types (TwinCAT.ProductIdentity, TwinCAT.ProductInfo).
namespace TwinCAT
{
    /// <summary>Identity of a slave device; value equality, so it can key a dictionary.</summary>
    public readonly record struct ProductIdentity(int ProductCode, int RevisionCode, int SerialNumber, int VendorId);

    /// <summary>Product code, revision and vendor of a product.</summary>
    public sealed record ProductInfo(int ProductCode, int RevisionCode, int VendorId);
}
