/*
 * An empty public class with no fields, properties or methods of its own.
 */
namespace Obsalin
{
    public class DalneVexShowroomAddress
    {
    }
}
