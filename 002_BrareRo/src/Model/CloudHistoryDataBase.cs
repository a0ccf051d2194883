/*
 * Extends the history record with a Cloud value that is 1 unless set, raising no notification.
 */
namespace BrareRo.Model
{
    public class CloudHistoryDataBase : HistoryDataBase
    {
        private int _cloud = 1;

        public int Cloud
        {
            get { return _cloud; }
            set { _cloud = value; }
        }
    }
}
