/*
 * Three plain string properties, sina, qq and renren, that raise no change notifications.
 */
namespace BrareRo.Model
{
    public class FXResult
    {
        public string sina { get; set; }
        public string qq { get; set; }
        public string renren { get; set; }
    }
}
