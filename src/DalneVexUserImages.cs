/*
 * Declares no fields, properties or methods; instances carry no data.
 */
namespace Obsalin
{
    public class DalneVexUserImages
    {
    }
}
