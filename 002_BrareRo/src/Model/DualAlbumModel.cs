/*
 * Groups three AlbumModel slots, Left, Middle and Right, for one displayed row, each raising a
 * change notification when replaced. Every slot starts as an empty AlbumModel, so bindings find an
 * object on first render. Nothing stops a caller from assigning null later.
 */
using BrareRo.Helper;

namespace BrareRo.Model
{
   public class DualAlbumModel:PropertyChangeBase
    {
        public AlbumModel Left
        {
            get { return modelLeft; }
            set
            {
                modelLeft = value;
                NotifyPropertyChanged("Left");
            }
        }

       public AlbumModel Right
        {
            get { return modelRight; }
            set
            {
                modelRight = value;
                NotifyPropertyChanged("Right");
            }
        }

       public AlbumModel Middle
       {
           get { return modelMiddle; }
           set
           {
               modelMiddle = value;
               NotifyPropertyChanged("Middle");
           }
       }

        private AlbumModel modelLeft = new AlbumModel();//设置默认值，保证UI显示与第二个相同

        private AlbumModel modelRight = new AlbumModel();

       private AlbumModel modelMiddle = new AlbumModel();
    }
}
