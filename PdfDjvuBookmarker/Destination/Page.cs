using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Drawing;

namespace PdfDjvuBookmarker.Destination
{
    /// <summary>
    /// Ссылка на страницу текущего или внешнего документа
    /// </summary>
    public class Page : IDestination, ICloneable
    {
        /// <summary>
        /// имя файла внешнего документа
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Координаты на странице
        /// </summary>
        private PointF _location;
        /// <summary>
        /// Номер страницы
        /// </summary>
        private int _pageNumber;

        #region IDestination Members

        string IDestination.GetClassAndTarget()
        {
            string target = LocRMSingleton.Instance.GetString("DestinationLocation_PageNumber") + " " + _pageNumber.ToString();
            if (_location.X != 0 || _location.Y != 0)
            {
                if (ColumnContentSingletone.Instance.ShowXY)
                    target += " (x=" + _location.X.ToString() + " y=" + _location.Y.ToString() + ")";
            }

            if (_fileName != null)
                target += " " + LocRMSingleton.Instance.GetString("DestinationLocation_File") + " " + _fileName;

            return target;
        }

        /// <summary>
        /// Номер страницы
        /// </summary>
        /// <value>Номер страницы</value>
        public int PageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; }
        }




        #endregion

        #region IDestination Члены

        void IDestination.TryShift(int delta)
        {
            if (IsLocalFile() && _pageNumber + delta > 0)
                _pageNumber += delta;
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Page"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="location">The location.</param>
        private Page(string fileName,int pageNumber,PointF location)
        {
            _fileName = fileName;
            _pageNumber = pageNumber;
            _location = location;
        }

        /// <summary>
        /// Ссылки на страницу
        /// </summary>
        /// <param name="pageNumber">Номер страницы</param>
        /// <param name="x">Отступ от левого края документа</param>
        /// <param name="y">Отступ от нижнего края документа</param>
        public Page(int pageNumber, float x, float y)
        {
            _fileName = null;
            _pageNumber = pageNumber;
            _location = new PointF(x, y);
        }

        /// <summary>
        /// Ссылки на страницу
        /// </summary>
        /// <param name="pageNumber">Номер страницы</param>
        public Page(int pageNumber)
        {
            _fileName = null;
            _pageNumber = pageNumber;
            _location = new PointF(0, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Page"/> class.
        /// </summary>
        /// <param name="location">The location.</param>
        public Page(string location)
        {
            _fileName = null;
            ParseLocation(location);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Page"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="location">The location.</param>
        public Page(string fileName, string location)
        {
            _fileName = fileName;
            ParseLocation(location);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Page"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="pageNumber">The page number.</param>
        public Page(string fileName,int pageNumber)
        {
            _fileName = fileName;
            _pageNumber = pageNumber;
            _location = new PointF();
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return new Page(_fileName,_pageNumber,_location);
        }

        #endregion


        /// <summary>
        /// Возвращает ссылку на страницу в формате PDF файла. 
        /// Возможные варианты
        /// /DEST [ pagenum /Fit ] где pagenum – ссылка на страницу, которая возможна в 3-х вариантах
        /// 1) ref 0 R – косвенная ссылка на объект
        /// 2) pagenum – порядковый номер страницы начиная с 0
        /// 3) [/Dlist key] – ссылка на страницу, хранящуюся в словаре или массиве  (эта возможность не реализована в данном фильтре)
        /// Возможные варианты конструкции /Dest
        /// 1) /Dest /FitH 100
        /// 2) /Dest /FitV 10
        /// 3) /Dest /XYZ 100 200 null
        /// 4) /Dest /Fit
        /// 5) /Dest /FitB 10 200
        /// 6) /Dest /FitR 50 100 300 200
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (IsLocalFile())
            {
                if (IsUndefinedLocation())
                    return _pageNumber.ToString();
                else
                    return GetFullLocationString();
            }
            else if (IsDjvuFile(_fileName))
            {
                return _fileName + "#" + _pageNumber.ToString();
            }
            else
                return _fileName + GetFullLocationString();
        }

        /// <summary>
        /// Определяет местонахождение относительно страницы - undefined
        /// </summary>
        private bool IsUndefinedLocation()
        {
            return _location.X == 0 && _location.Y == 0;
        }

        /// <summary>
        /// Gets the full location string.
        /// </summary>
        /// <returns></returns>
        private string GetFullLocationString()
        {
            return "(" + _pageNumber.ToString() + GetLocationString() + ")";
        }

        /// <summary>
        /// Проверяет файл является Djvu
        /// </summary>
        /// <returns></returns>
        public static bool IsDjvuFile(string fileName)
        {
            return fileName != null && Path.GetExtension(fileName).StartsWith(".djv", StringComparison.OrdinalIgnoreCase);
        }


        string IDestination.ToHtmlString()
        {
            if (IsLocalFile())
            {
                return "#" + ToString();
            }
            else
                return ToString();
        }

        /// <summary>
        /// строка /Dest /FitH 100
        /// pagenum /FitH top
        /// </summary>
        /// <param name="location">строка описывающая местоположение</param>
        private void ParseLocation(string location)
        {
            string[] splittedDestination = location.Split(' ');
            float x = 0;
            float y = 0;
            // page number
            _pageNumber = Int32.Parse(splittedDestination[0]);
            string pageDestination = (splittedDestination[1]);
            if (string.Equals(pageDestination, "FitH", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(pageDestination, "FitBH", StringComparison.CurrentCultureIgnoreCase))
                y = ParseDestination(splittedDestination, 2);
            else if (string.Equals(pageDestination, "FitV", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(pageDestination, "FitBV", StringComparison.CurrentCultureIgnoreCase))
                x = ParseDestination(splittedDestination, 2);
            else if (string.Equals(pageDestination, "XYZ", StringComparison.CurrentCultureIgnoreCase))
            {
                x = ParseDestination(splittedDestination, 2);
                y = ParseDestination(splittedDestination, 3);
            }
            else if (string.Equals(pageDestination, "/XYZ", StringComparison.CurrentCultureIgnoreCase))
            {
                x = ParseDestination(splittedDestination, 2);
                y = ParseDestination(splittedDestination, 3);
            }
            else if (string.Equals(pageDestination, "FitR", StringComparison.CurrentCultureIgnoreCase))
            {
                x = ParseDestination(splittedDestination, 2);
                y = ParseDestination(splittedDestination, 5);
            }
            _location = new PointF(x, y);
        }

        /// <summary>
        /// Из массива строк пытается взять строку по указанному индексу и вернуть число. 
        /// Если строки по этому индексу нет, возвращает 0
        /// </summary>
        /// <param name="pageDestination">Массив строк в котором производим поиск</param>
        /// <param name="index">индекс строки массива</param>
        /// <returns>Найденое число по указанному индексу или 0, если строки нет</returns>
        private static float ParseDestination(string[] pageDestination, int index)
        {
            CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            ci.NumberFormat.NumberDecimalSeparator = ".";
            ci.NumberFormat.NumberGroupSeparator = "";
            if (pageDestination.Length > index && pageDestination[index] != "null")
            {
                return Single.Parse(pageDestination[index], ci);
            }
            else
                return 0;
        }

        #region IDestination Members

        void IDestination.UpdateLocation(bool applyToX, bool applyToY, PointF point)
        {
            if (_fileName == null)
            {
                PointF location = _location;
                if (applyToX)
                    location.X = point.X;
                if (applyToY)
                    location.Y = point.Y;
                _location = location;
            }
        }

        #endregion

        internal PointF GetLocation()
        {
            return _location;
        }


        #region IDestination Members


        bool IDestination.UpdateDictionary(Dictionary<string, object> dictionary)
        {
            if (IsLocalFile())
            {
                dictionary.Add("Action", "GoTo");
                dictionary.Add("Page", _pageNumber + GetLocationString());
            }
            else
                if (IsPdfFile(_fileName))
                {
                    dictionary.Add("Action", "GoToR");
                    dictionary.Add("Page", (_pageNumber - 1) + GetLocationString());
                    dictionary.Add("File", FileNameConverter.ConvertTo1252(_fileName));
                }
                else
                    return false;

            return true;
        }

        #endregion

        private static bool IsPdfFile(string fileName)
        {
            return fileName != null && fileName.IndexOf(".pdf", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public bool IsPdfFile()
        {
            return IsPdfFile(_fileName);
        }

        /// <summary>
        /// Gets the location string.
        /// </summary>
        /// <returns></returns>
        private string GetLocationString()
        {
            if (_location.X == 0)
            {
                if (_location.Y == 0)
                {
                    return " XYZ null null null";
                }
                else
                {
                    return " XYZ null " + _location.Y.ToString(NumberFormatInfo.InvariantInfo) + " null";
                }
            }
            else
            {
                if (_location.Y == 0)
                {
                    return " XYZ " + _location.X.ToString(NumberFormatInfo.InvariantInfo) + " null null";
                }
                else
                {
                    return " XYZ " + _location.X.ToString(NumberFormatInfo.InvariantInfo) + " " +
                        _location.Y.ToString(NumberFormatInfo.InvariantInfo) +
                        " null";
                }
            }
        }



        /// <summary>
        /// Пытается создать объект Page по данным в кандидат строке .
        /// Возможные варианты строки
        /// FileName#pageNumber
        /// #PageNumber
        /// PageNumber
        /// #(Location) - внутренняя ссылка Location=xyz?...
        /// #(FileName#[PageNumber,destination])	внешняя ссылка с параметрами, перекрывающими параметры в имени
        /// file:F:\ocr\Мракобесие\xyz.pdf#(2 xyz 10 10 0.1) - внешняя ссылка с привязкой к файлу
        /// file:///C:/m-master.pdf#(28 FitBV 106) - внешняя ссылка с привязкой к файлу
        /// file:///D:/book.pdf#(3 XYZ 0 null null) - внешняя ссылка с привязкой к файлу
        /// #(FileName#123) - внешняя ссылка с привязкой к файлу
        /// #(FileName1.pdf#2) или FileName1.pdf#2 - внешняя ссылка с привязкой к файлу; FileName2.pdf#(Prewiew3000.pdf#5050, 1 XYZ 0 0 4)
        /// </summary>
        /// <param name="candidate">строка кандидат</param>
        /// <returns>ссылку на страницу или null, если не удалось создать страницу из строки</returns>
        public static IDestination TryCreateByCandidate(string candidate)
        {
            int pageNumber;
            if (candidate.Contains("#"))
            {
                if (candidate.StartsWith("#"))
                {
                    if (int.TryParse(candidate.Substring(1), out pageNumber))
                        return new Page(pageNumber);
                    var splittedCandidate = candidate.Split('(');
                    string[] location;
                    if (splittedCandidate.Length == 2 && (location = splittedCandidate[1].Split(' ')).Length > 1 && int.TryParse(location[0], out pageNumber))
                        return new Page(splittedCandidate[1].Substring(0, splittedCandidate[1].Length - 1));
                }
                else //file.djvu#123
                {
                    var splittedCandidate = candidate.Split('#');
                    if (splittedCandidate.Length == 2 && IsDjvuFile(splittedCandidate[0]) && int.TryParse(splittedCandidate[1], out pageNumber))
                        return new Page(Djvu.DecodeUtf8(splittedCandidate[0], false), pageNumber, new PointF(0, 0));
                }
            }
            else //NN
            {
                if (int.TryParse(candidate, out pageNumber))
                    return new Page(pageNumber);
                var splittedCandidate = candidate.Split('(');
                if (splittedCandidate.Length == 2 && splittedCandidate[1].EndsWith(")"))
                {
                    var location = splittedCandidate[1].Substring(0, splittedCandidate[1].Length - 1);
                    if (IsLocation(location))
                    {
                        if (splittedCandidate[0].Trim() == string.Empty)
                            return new Page(location);
                        else
                            return new Page(splittedCandidate[0], location);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Является ли строка строкой местоположения.
        /// Имеет ли она в качестве второго элемента FitH,FitV,XYZ
        /// </summary>
        /// <param name="candidat">строка кандидат</param>
        /// <returns></returns>
        private static bool IsLocation(string candidat)
        {
            string[] splittedParams = candidat.Split(' ');
            if (splittedParams.Length > 2)
            {
                string pageDestination = (splittedParams[1]);
                return string.Equals(pageDestination, "FitH", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(pageDestination, "FitBH", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(pageDestination, "FitV", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(pageDestination, "FitBV", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(pageDestination, "XYZ", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(pageDestination, "/XYZ", StringComparison.CurrentCultureIgnoreCase);
            }
            else
                return false;
        }

        /// <summary>
        /// Is local file?
        /// </summary>
        public bool IsLocalFile()
        {
            return _fileName == null;
        }

        internal bool IsDjvuFile()
        {
            return IsDjvuFile(_fileName);
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        internal bool IsSimpleLocalFile()
        {
            return _fileName == null && _location.X == 0 && _location.Y == 0;
        }
    }


}
