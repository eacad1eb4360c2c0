/*
 * A second user-shaped entity that holds only Id, unm and ptf.
 */
namespace Online
{
    public partial class uvw1
    {
        public int Id { get; set; }
        public string unm { get; set; }
        public string ptf { get; set; }
    }
}
