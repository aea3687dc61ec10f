/*
 * Carries a numeric ID and a name as a plain data object.
 */
namespace ManyToMany.Model
{
    public class DTOGenericObject
    {
        public long ID { get; set; }
        public string Name { get; set; }
    }
}
