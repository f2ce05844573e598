/*
 * Holds one record of name, comment, two reference strings, a rating with a count, four integer
 * price fields, platform and equipment text, and open-price and hidden flags. Every stored
 * property routes assignment through SetProperty, and only RatingIconName is derived: it turns the
 * integer rating into an icon name string.
 */
using System;
using NortaTro;
using System.Xml.Serialization;
using System.Data.Odbc;
using Dataset;

namespace NortaTro
{
    [Serializable()]
    public class Rival : BObject, B1Object
    {
        public Rival() : base() { }
        public Rival(CTableRival t) : base(t) { }

        [XmlAttribute()]
        public int id { get; set; }

        string _name;
        [XmlAttribute()]
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        string _comment;
        [XmlAttribute()]
        public string Comment
        {
            get { return _comment; }
            set { SetProperty(ref _comment, value); }
        }

        /// <summary>
        /// GisRef and FlampRef start as null, as do the other string fields here.
        /// </summary>
        string _gisRef;
        [XmlAttribute()]
        public string GisRef
        {
            get { return _gisRef; }
            set { SetProperty(ref _gisRef, value); }
        }

        int _rating;
        [XmlAttribute()]
        public int Rating
        {
            get { return _rating; }
            set { SetProperty(ref _rating, value); }
        }

        string _flampRef;
        [XmlAttribute()]
        public string FlampRef
        {
            get { return _flampRef; }
            set { SetProperty(ref _flampRef, value); }
        }

        /// <summary>
        /// The four price fields start at -1 rather than 0 until a value is assigned.
        /// </summary>
        int _priceEquip = -1;
        [XmlAttribute()]
        public int PriceEquip
        {
            get { return _priceEquip; }
            set { SetProperty(ref _priceEquip, value); }
        }

        int _priceMounting = -1;
        [XmlAttribute()]
        public int PriceMounting
        {
            get { return _priceMounting; }
            set { SetProperty(ref _priceMounting, value); }
        }

        int _priceService = -1;
        [XmlAttribute()]
        public int PriceService
        {
            get { return _priceService; }
            set { SetProperty(ref _priceService, value); }
        }
        int _priceServiceSIM = -1;
        [XmlAttribute()]
        public int PriceServiceSIM
        {
            get { return _priceServiceSIM; }
            set { SetProperty(ref _priceServiceSIM, value); }
        }
        string _platform;
        [XmlAttribute()]
        public string Platform
        {
            get { return _platform; }
            set { SetProperty(ref _platform, value); }
        }

        string _equipment;
        [XmlAttribute()]
        public string Equipment
        {
            get { return _equipment; }
            set { SetProperty(ref _equipment, value); }
        }

        bool _isPriceOpen;
        [XmlAttribute()]
        public bool IsPriceOpen
        {
            get { return _isPriceOpen; }
            set { SetProperty(ref _isPriceOpen, value); }
        }

        bool _isHidden;
        [XmlAttribute()]
        public bool IsHidden
        {
            get { return _isHidden; }
            set { SetProperty(ref _isHidden, value); }
        }
        
        int _flampCount;
        [XmlAttribute()]
        public int FlampCount
        {
            get { return _flampCount; }
            set { SetProperty(ref _flampCount, value); }
        }

        /// <summary>
        /// Builds "Rating" plus a suffix equal to Rating divided by two with the decimal point
        /// dropped: 7 gives 3.5 and so "Rating35", 10 gives "Rating5", and 0 gives "Rating0". A
        /// rating of 1, any negative value or anything above 10 has no case, so callers must handle
        /// an empty name.
        /// </summary>
        public string RatingIconName 
        { 
            get
            {
                string ret = "Rating";
                switch (Rating)
                {
                    case 0:
                        ret += "0";
                        break;
                    case 2:
                        ret += "1";
                        break;
                    case 3:
                        ret += "15"; //1.5
                        break;
                    case 4: 
                        ret += "2";
                        break;
                    case 5: 
                        ret += "25";
                        break;
                    case 6:
                        ret += "3";
                        break;
                    case 7:
                        ret += "35";
                        break;
                    case 8:
                        ret += "4";
                        break;
                    case 9:
                        ret += "45";
                        break;
                    case 10:
                        ret += "5";
                        break;
                    // Returns at once, so an unmapped rating never yields the bare "Rating"
                    // prefix.
                    default:
                        return string.Empty;
                }
                return ret;
            } 
        }
    }
}
