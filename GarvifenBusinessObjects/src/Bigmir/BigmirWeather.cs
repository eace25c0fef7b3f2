using System;
using System.Runtime.Serialization;


namespace Garvifen.BusinessObjects.Bigmir
{
    /// <summary>
    /// Contract names come from the private field names; rename fields only together with every
    /// producer and consumer of this contract.
    /// </summary>
    [DataContract(Name = "BigmirWeather", Namespace = "")]
    public class BigmirWeather
    {
        [DataMember]
        private DateTime date;

        [DataMember]
        private int cityId;

        [DataMember]
        private string cityName;
        
        [DataMember]
        private int weatherTypeId;

        [DataMember]
        private string weatherTypeDescr;

        [DataMember]
        private int tempNight;

        [DataMember]
        private int tempDay;


        
        /// <summary>
        /// No range checks: temperatures, ids and date are stored as given.
        /// </summary>
        public BigmirWeather(DateTime date, int cityId, string cityName, int weatherTypeId, string weatherTypeDescr, 
            int tempNight, int tempDay)
        {
            this.date = date;
            this.cityId = cityId;
            this.cityName = cityName;
            this.weatherTypeId = weatherTypeId;
            this.weatherTypeDescr = weatherTypeDescr;
            this.tempNight = tempNight;
            this.tempDay = tempDay;
        }

        public BigmirWeather()
        {
        }



        public DateTime Date { get { return date; } set { date = value; } }

        public int CityId { get { return cityId; } set { cityId = value; } }

        public string CityName { get { return cityName; } set { cityName = value; } }

        public int WeatherTypeId { get { return weatherTypeId; } set { weatherTypeId = value; } }

        public string WeatherTypeDescr { get { return weatherTypeDescr; } set { weatherTypeDescr = value; } }

        public int TempNight { get { return tempNight; } set { tempNight = value; } }

        public int TempDay { get { return tempDay; } set { tempDay = value; } }

    }
}
