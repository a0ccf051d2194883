/*
 * Provides the base for the app's view models: change-notifying Loading and NoData flags plus a
 * set of sizes and margins scaled from a 480-unit-wide design to the real screen width. The
 * constructor runs InitUIbyResolution, which first sets the static ActualWidth from
 * App.ActualWidth or, when that is not positive, from the current window bounds, and only then
 * computes every size through GetValue and every margin through GetMarginValue. Those results go
 * straight into the backing fields, so no change notification fires for them. Afterwards each
 * property setter raises PropertyChanged only when the new value differs from the stored one.
 */
using System;
using BrareRo.Helper;
using Windows.UI.Xaml;

namespace BrareRo.ViewModel
{
    /// <summary>
    /// ViewModel基类
    /// </summary>
    public abstract class DORDATORViewModelBase : PropertyChangeBase
    {
        /// <summary>
        /// Loading has no initializer and so starts false; setting it to the value it already holds
        /// raises no notification.
        /// </summary>
        private bool _loading;

        public bool Loading
        {
            get { return _loading; }
            set 
            {
                if (value != _loading)
                {
                    _loading = value;
                    NotifyPropertyChanged("Loading"); 
                }   
            }
        }

        /// <summary>
        /// NoData starts true, the opposite of Loading, and stays true until a subclass sets it to
        /// false.
        /// </summary>
        private bool _noData = true;

        public bool NoData
        {
            get { return _noData; }
            set
            {
                if (value != _noData)
                {
                    _noData = value;
                    NotifyPropertyChanged("NoData");
                }
            }
        }

        /// <summary>
        /// The initializer is only the design value; the constructor overwrites it with
        /// GetValue(26), for example 27 on a 490-wide screen (490 × 26 / 480 = 26.54, rounded up).
        /// </summary>
        private double _value26 = 26;

        public double Value26
        {
            get { return _value26; }
            set 
            {
                // Comparing before assigning means bindings are not notified when a value is set
                // to what it already holds.
                if(value != _value26)
                {
                    _value26 = value;
                    NotifyPropertyChanged("Value26");
                }
            }
        }

        /// <summary>
        /// At a width of 400 this becomes exactly 20 (400 × 24 / 480).
        /// </summary>
        private double _value24 = 24;

        public double Value24
        {
            get { return _value24; }
            set
            {
                if (value != _value24)
                {
                    _value24 = value;
                    NotifyPropertyChanged("Value24");
                }
            }
        }

        /// <summary>
        /// At a width of 400 this becomes 25 (400 × 30 / 480).
        /// </summary>
        private double _value30 = 30;

        public double Value30
        {
            get { return _value30; }
            set
            {
                if (value != _value30)
                {
                    _value30 = value;
                    NotifyPropertyChanged("Value30");
                }
            }
        }

        /// <summary>
        /// At a width of 400 this is 18.33, which rounds up to 19, so a scaled size is never
        /// smaller than the exact ratio.
        /// </summary>
        private double _value22 = 22;
        /// <summary>
        /// 22px
        /// </summary>
        public double Value22
        {
            get { return _value22; }
            set
            {
                if (value != _value22)
                {
                    _value22 = value;
                    NotifyPropertyChanged("Value22");
                }
            }
        }

        /// <summary>
        /// At a width of 400 this is 16.67, which rounds up to 17.
        /// </summary>
        private double _value20 = 20;

        public double Value20
        {
            get { return _value20; }
            set 
            {
                if(value != _value20)
                {
                    _value20 = value;
                    NotifyPropertyChanged("Value20");
                }
            }
        }

        /// <summary>
        /// At a width of 400 this scales to exactly 15.
        /// </summary>
        private double _value18 = 18;

        public double Value18
        {
            get { return _value18; }
            set 
            { 
                if (value != _value18)
                {
                    _value18 = value;
                    NotifyPropertyChanged("Value18");
                }
            }
        }

        /// <summary>
        /// At a width of 360 this is 24.75, which rounds up to 25.
        /// </summary>
        private double _value33 = 33;

        public double Value33
        {
            get { return _value33; }
            set 
            {
                if (value != _value33)
                {
                    _value33 = value;
                    NotifyPropertyChanged("Value33");
                }
            }
        }

        /// <summary>
        /// At a width of 320 this is 23.33, which becomes 24.
        /// </summary>
        private double _value35 = 35;

        public double Value35
        {
            get { return _value35; }
            set 
            {
                if (value != _value35)
                {
                    _value35 = value;
                    NotifyPropertyChanged("Value35");
                }
            }
        }

        /// <summary>
        /// At a width of 320 this scales to exactly 32.
        /// </summary>
        private double _value48 = 48;

        public double Value48
        {
            get { return _value48; }
            set 
            {
                if (value != _value48)
                {
                    _value48 = value;
                    NotifyPropertyChanged("Value48");
                }
            }
        }

        /// <summary>
        /// At a width of 320 this is 33.33, which becomes 34.
        /// </summary>
        private double _value50 = 50;

        public double Value50
        {
            get { return _value50; }
            set 
            {
                if (value != _value50)
                {
                    _value50 = value;
                    NotifyPropertyChanged("Value50");
                }
            }
        }

        /// <summary>
        /// At a width of 360 this scales to exactly 45.
        /// </summary>
        private double _value60 = 60;
        /// <summary>
        /// 60px
        /// </summary>
        public double Value60
        {
            get { return _value60; }
            set 
            {
                if (value != _value60)
                {
                    _value60 = value;
                    NotifyPropertyChanged("Value60");
                } 
            }
        }

        /// <summary>
        /// At a width of 720 the factor is 1.5, so this becomes 108.
        /// </summary>
        private double _value72 = 72;
        /// <summary>
        /// 72
        /// </summary>
        public double Value72
        {
            get { return _value72; }
            set 
            {
                if(value != _value72 )
                {
                    _value72 = value;
                    NotifyPropertyChanged("Value72");
                } 
            }
        }

      

        /// <summary>
        /// At a width of 360 this is 82.5, which rounds up to 83.
        /// </summary>
        private double _value110 = 110;
        /// <summary>
        /// 110px
        /// </summary>
        public double Value110
        {
            get { return _value110; }
            set
            {
                if (value != _value110)
                {
                    _value110 = value;
                    NotifyPropertyChanged("Value110");
                }
            }
        }

        /// <summary>
        /// At a width of 500 this becomes 125.
        /// </summary>
        private double _value120 = 120;
        /// <summary>
        /// 120
        /// </summary>
        public double Value120
        {
            get { return _value120; }
            set
            {
                if (value != _value120)
                {
                    _value120 = value;
                    NotifyPropertyChanged("Value120");
                }
            }
        }

        /// <summary>
        /// At a width of 768 the factor is 1.6, so this becomes 256.
        /// </summary>
        private double _value160 = 160;
        /// <summary>
        /// 160
        /// </summary>
        public double Value160
        {
            get { return _value160; }
            set 
            { 
                if(value != _value160)
                {
                    _value160 = value;
                    NotifyPropertyChanged("Value160");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this becomes 304.
        /// </summary>
        private double _value190 = 190;

        public double Value190
        {
            get { return _value190; }
            set 
            {
                if(value != _value190 )
                {
                    _value190 = value;
                    NotifyPropertyChanged("Value190");
                }
            }
        }

        /// <summary>
        /// At a width of 720 this becomes 273.
        /// </summary>
        private double _value182 = 182;
        /// <summary>
        /// 182px
        /// </summary>
        public double Value182
        {
            get { return _value182; }
            set
            {
                if (value != _value182)
                {
                    _value182 = value;
                    NotifyPropertyChanged("Value182");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this becomes 368.
        /// </summary>
        private double _value230 = 230;
        /// <summary>
        /// 230px
        /// </summary>
        public double Value230
        {
            get { return _value230; }
            set 
            {
                if (value != _value230)
                {
                    _value230 = value;
                    NotifyPropertyChanged("Value230");
                }
            }
        }

        /// <summary>
        /// At a width of 720 this becomes 525.
        /// </summary>
        private double _value350 = 350;
        /// <summary>
        /// 350px
        /// </summary>
        public double Value350
        {
            get { return _value350; }
            set
            {
                if (value != _value350)
                {
                    _value350 = value;
                    NotifyPropertyChanged("Value350");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this becomes 400.
        /// </summary>
        private double _value250 = 250;
        /// <summary>
        /// 250
        /// </summary>
        public double Value250
        {
            get { return _value250; }
            set
            {
                if (value != _value250)
                {
                    _value250 = value;
                    NotifyPropertyChanged("Value250");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this becomes exactly 480.
        /// </summary>
        private double _value300 = 300;

        public double Value300
        {
            get { return _value300; }
            set 
            {
                if (value != _value300)
                {
                    _value300 = value;
                    NotifyPropertyChanged("Value300");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this becomes 512.
        /// </summary>
        private double _value320 = 320;

        public double Value320
        {
            get { return _value320; }
            set 
            {
                if (value != _value320)
                {
                    _value320 = value;
                    NotifyPropertyChanged("Value320");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this becomes 536.
        /// </summary>
        private double _value335 = 335;

        public double Value335
        {
            get { return _value335; }
            set 
            {
                if (value != _value335)
                {
                    _value335 = value;
                    NotifyPropertyChanged("Value335");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this becomes 576.
        /// </summary>
        private double _value360 = 360;

        public double Value360
        {
            get { return _value360; }
            set 
            {
                if (value != _value360)
                {
                    _value360 = value;
                    NotifyPropertyChanged("Value360");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this is 614.4, which rounds up to 615.
        /// </summary>
        private double _value384 = 384;

        public double Value384
        {
            get { return _value384; }
            set 
            { 
                if(value != _value384)
                {
                    _value384 = value;
                    NotifyPropertyChanged("Value384");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this becomes 736.
        /// </summary>
        private double _value460 = 460;

        public double Value460
        {
            get { return _value460; }
            set 
            {
                if (value != _value460)
                {
                    _value460 = value;
                    NotifyPropertyChanged("Value460");
                }
            }
        }

        /// <summary>
        /// At a width of 768 this becomes 704.
        /// </summary>
        private double _value440 = 440;

        public double Value440
        {
            get { return _value440; }
            set 
            {
                if (value != _value440)
                {
                    _value440 = value;
                    NotifyPropertyChanged("Value440");
                }
            }
        }

        /// <summary>
        /// Thickness fields start with all sides zero until the constructor fills them; this one
        /// has only a left side, 9 at a width of 400 (8.33 rounded up).
        /// </summary>
        private Thickness _marginLeft10;

        public Thickness MarginLeft10
        {
            get { return _marginLeft10; }
            set
            {
                if (value != _marginLeft10)
                {
                    _marginLeft10 = value;
                    NotifyPropertyChanged("MarginLeft10");
                }
            }
        }

        /// <summary>
        /// Left side only, 17 at a width of 400 (16.67 rounded up).
        /// </summary>
        private Thickness _marginLeft20;

        public Thickness MarginLeft20
        {
            get { return _marginLeft20; }
            set
            {
                if (value != _marginLeft20)
                {
                    _marginLeft20 = value;
                    NotifyPropertyChanged("MarginLeft20");
                }
            }
        }

        /// <summary>
        /// Top side only, 9 at a width of 400.
        /// </summary>
        private Thickness _marginTop10;

        public Thickness MarginTop10
        {
            get { return _marginTop10; }
            set
            {
                if (value != _marginTop10)
                {
                    _marginTop10 = value;
                    NotifyPropertyChanged("MarginTop10");
                }
            }
        }

        /// <summary>
        /// Top side only, 13 at a width of 400 (12.5 rounded up).
        /// </summary>
        private Thickness _marginTop15;

        public Thickness MarginTop15
        {
            get { return _marginTop15; }
            set
            {
                if (value != _marginTop15)
                {
                    _marginTop15 = value;
                    NotifyPropertyChanged("MarginTop15");
                }
            }
        }

        /// <summary>
        /// Top side only, 17 at a width of 400.
        /// </summary>
        private Thickness _marginTop20;

        public Thickness MarginTop20
        {
            get { return _marginTop20; }
            set
            {
                if (value != _marginTop20)
                {
                    _marginTop20 = value;
                    NotifyPropertyChanged("MarginTop20");
                }
            }
        }

        /// <summary>
        /// Top side only, exactly 25 at a width of 400.
        /// </summary>
        private Thickness _marginTop30;

        public Thickness MarginTop30
        {
            get { return _marginTop30; }
            set
            {
                if (value != _marginTop30)
                {
                    _marginTop30 = value;
                    NotifyPropertyChanged("MarginTop30");
                }
            }
        }

        /// <summary>
        /// Top side only, 30 at a width of 400 (29.17 rounded up).
        /// </summary>
        private Thickness _marginTop35;

        public Thickness MarginTop35
        {
            get { return _marginTop35; }
            set
            {
                if (value != _marginTop35)
                {
                    _marginTop35 = value;
                    NotifyPropertyChanged("MarginTop35");
                }
            }
        }

        /// <summary>
        /// Both left and top are scaled, from design values 20 and 15; at a width of 400 the result
        /// is left 17, top 13.
        /// </summary>
        private Thickness _marginTitle;

        public Thickness MarginTitle
        {
            get { return _marginTitle; }
            set
            {
                if (value != _marginTitle)
                {
                    _marginTitle = value;
                    NotifyPropertyChanged("MarginTitle");
                }
            }
        }

        /// <summary>
        /// Right side only, exactly 10 at a width of 400.
        /// </summary>
        private Thickness _marginRight12;

        public Thickness MarginRight12
        {
            get { return _marginRight12; }
            set
            {
                if (value != _marginRight12)
                {
                    _marginRight12 = value;
                    NotifyPropertyChanged("MarginRight12");
                }
            }
        }

        /// <summary>
        /// Right and bottom are scaled, from design values 60 and 70; at a width of 400 the result
        /// is right 50, bottom 59 (58.33 rounded up).
        /// </summary>
        private Thickness _marginTvTypeList;

        public Thickness MarginTvTypeList
        {
            get { return _marginTvTypeList; }
            set
            {
                if (value != _marginTvTypeList)
                {
                    _marginTvTypeList = value;
                    NotifyPropertyChanged("MarginTvTypeList");
                }
            }
        }

        /// <summary>
        /// Design reference width: on a screen exactly 480 wide every whole-number design value
        /// comes back unchanged.
        /// </summary>
        private const double RelativeWidth = 480;

        /// <summary>
        /// This runs for every subclass instance, so each new view model reads App.ActualWidth
        /// again and resets the shared static width before scaling.
        /// </summary>
        public DORDATORViewModelBase()
        {
            InitUIbyResolution(App.ActualWidth);
        }

        /// <summary>
        /// 以宽度480作为统一的设计参考，按实际屏幕宽度等比换算各尺寸与边距。
        /// </summary>
        /// <param name="screenWidth"></param>
        private void InitUIbyResolution(double screenWidth)
        {
            // A zero or negative App.ActualWidth falls back to the current thread's window width,
            // rounded up to a whole unit.
            if (screenWidth > 0)
            {
                ActualWidth = screenWidth;
            }
            else
            {
                ActualWidth = Math.Ceiling(Windows.UI.Core.CoreWindow.GetForCurrentThread().Bounds.Width);
            }

            // The fields are assigned directly rather than through the properties, so no
            // PropertyChanged is raised; during construction nothing can yet be subscribed to this
            // instance.
            _value18 = GetValue(18);
            _value20 = GetValue(20);
            _value22 = GetValue(22);
            _value24 = GetValue(24);
            _value26 = GetValue(26);
            _value30 = GetValue(30);
            _value33 = GetValue(33);
            _value35 = GetValue(35);
            _value48 = GetValue(48);
            _value50 = GetValue(50);
            _value60 = GetValue(60);
            _value72 = GetValue(72);
            _value110 = GetValue(110);
            _value120 = GetValue(120);
            _value160 = GetValue(160);
            _value182 = GetValue(182);
            _value190 = GetValue(190);
            _value230 = GetValue(230);
            _value250 = GetValue(250);
            _value300 = GetValue(300);
            _value320 = GetValue(320);
            _value335 = GetValue(335);
            _value350 = GetValue(350);
            _value360 = GetValue(360);
            _value384 = GetValue(384);
            _value440 = GetValue(440);
            _value460 = GetValue(460);

            // Margins use the same scaling for each side; a zero argument leaves that side at 0.
            _marginLeft10 = GetMarginValue(10, 0);
            _marginLeft20 = GetMarginValue(20, 0);
            _marginTop10 = GetMarginValue(0, 10);
            _marginTop15 = GetMarginValue(0, 15);
            _marginTop20 = GetMarginValue(0, 20);
            _marginTop30 = GetMarginValue(0, 30);
            _marginTop35 = GetMarginValue(0, 35);
            _marginRight12 = GetMarginValue(0, 0, 12, 0);
            _marginTitle = GetMarginValue(20, 15);
            _marginTvTypeList = GetMarginValue(0, 0, 60, 70);
        }

        /// <summary>
        /// Because this is static, every instance shares it. Building a view model at a new width
        /// changes what GetValue returns on older instances, while their already computed fields
        /// keep the old sizes.
        /// </summary>
        private static double ActualWidth = 400;

        /// <summary>
        /// Scales linearly by ActualWidth / 480 and rounds up with Math.Ceiling; a design value of
        /// 0 gives 0.
        /// </summary>
        public double GetValue(double designValue)
        {
            return Math.Ceiling(ActualWidth * designValue / RelativeWidth);
        }

        /// <summary>
        /// Each side is scaled as in GetValue, but only when its design value is above zero; a zero
        /// or negative input gives 0 for that side instead of a scaled value.
        /// </summary>
        private Thickness GetMarginValue(double designLeft, double designTop, double designRight = 0, double designBottom = 0)
        {
            double left = 0;
            double top = 0;
            double right = 0;
            double bottom = 0;
            if (designLeft > 0)
            {
                left = Math.Ceiling(ActualWidth * designLeft / RelativeWidth);
            }
            if (designTop > 0)
            {
                top = Math.Ceiling(ActualWidth * designTop / RelativeWidth);
            }
            if (designRight > 0)
            {
                right = Math.Ceiling(ActualWidth * designRight / RelativeWidth);
            }
            if (designBottom > 0)
            {
                bottom = Math.Ceiling(ActualWidth * designBottom / RelativeWidth);
            }
            return new Thickness { Left = left, Top = top, Right = right, Bottom = bottom };
        }

        /// <summary>
        /// Every concrete view model must supply this; DORDATORMoreViewModel supplies an empty
        /// body.
        /// </summary>
        public abstract void ResetData();
    }
}
