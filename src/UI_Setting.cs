/*
 * One stored override naming a form, a control ID, a property and its text value.
 */
namespace Online
{
    public class UI_Setting
    {
        public int Id { get; set; }
        public string FormName { get; set; }
        public string ControlId { get; set; }
        public string PropertyName { get; set; }
        public string PropertyValue { get; set; }
    }
}
