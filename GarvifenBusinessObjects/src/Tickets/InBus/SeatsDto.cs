using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.InBus
{
    /// <summary>
    /// The "tos" keys name the type of service, which is the fare class.
    /// </summary>
    public class CarInfoDto
    {
        /// <summary>
        /// info
        /// </summary>
        [JsonProperty("tos_name")]
        public string Name { get; set; }

        /// <summary>
        /// id типа сервиса
        /// </summary>
        [JsonProperty("tos_id")]
        public string Id { get; set; }

        /// <summary>
        /// id вагона
        /// </summary>
        [JsonProperty("car_id")]
        public string CarId { get; set; }

        /// <summary>
        /// кол-во свободных
        /// </summary>
        [JsonProperty("free_count")]
        public int FreeCount { get; set; }

        /// <summary>
        /// кол-во занятых
        /// </summary>
        [JsonProperty("busy_count")]
        public int BusyCount { get; set; }
    }

    /// <summary>
    /// These are the parties named on the ticket: the carrier and the insurer.
    /// </summary>
    public class CounterPartsDto
    {
        /// <summary>
        /// перевозчик
        /// </summary>
        [JsonProperty("transporter")]
        public TransporterInsurerDto Transporter { get; set; }

        /// <summary>
        /// страховщик
        /// </summary>
        [JsonProperty("insurer")]
        public TransporterInsurerDto Insurer { get; set; }
    }

    /// <summary>
    /// Only the first name and surname are sent for a passenger.
    /// </summary>
    public class PassengerDto
    {
        /// <summary>
        /// имя
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// фамилия
        /// </summary>
        [JsonProperty("surname")]
        public string Surname { get; set; }
    }

    /// <summary>
    /// This is the full record of a purchase: its states, owner, route, seats sold and prices.
    /// </summary>
    public class PaymentDto 
    {
        /// <summary>
        /// id
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// id чека
        /// </summary>
        [JsonProperty("outer_id")]
        public string OuterId { get; set; }

        /// <summary>
        /// название торговой точки
        /// </summary>
        [JsonProperty("sale_point_name")]
        public string SalePointName { get; set; }

        /// <summary>
        /// код АСПС
        /// </summary>
        [JsonProperty("asps_code")]
        public string AspsCode { get; set; }

        /// <summary>
        /// код АСПС, 2
        /// </summary>
        [JsonProperty("asps_code_2")]
        public string AspsCode2 { get; set; }

        /// <summary>
        /// код состояния
        /// </summary>
        [JsonProperty("state")]
        public int State { get; set; }

        /// <summary>
        /// электронный билет
        /// </summary>
        [JsonProperty("is_electronic")]
        public string IsElectronic { get; set; }

        /// <summary>
        /// дата и время покупки
        /// </summary>
        [JsonProperty("creation_time")]
        public System.DateTime CreationDateTime { get; set; }

        /// <summary>
        /// владелец - email
        /// </summary>
        [JsonProperty("owner_email")]
        public string OwnerEmail { get; set; }

        /// <summary>
        /// владелец - телефон
        /// </summary>
        [JsonProperty("owner_phone")]
        public string OwnerPhone { get; set; }

        /// <summary>
        /// путешествие
        /// </summary>
        [JsonProperty("travel")]
        public TravelDto Travel { get; set; }

        /// <summary>
        /// проданные места
        /// </summary>
        [JsonProperty("sold_seats")]
        public List<SoldSeatDto> SoldSeats { get; set; }

        /// <summary>
        /// цены
        /// </summary>
        [JsonProperty("price")]
        public PriceDto Price { get; set; }

        /// <summary>
        /// id владельца
        /// </summary>
        [JsonProperty("owner_id")]
        public int OwnerId { get; set; }

        /// <summary>
        /// This is kept as a number. Its meaning is not set here.
        /// </summary>
        [JsonProperty("boarding_pass")]
        public int BoardingPass { get; set; }

        [JsonProperty("counterparts")]
        public CounterPartsDto CounterParts { get; set; }
    }

    /// <summary>
    /// The amounts are integers, in the same units as the prices in SeatsGeneralInfoDto.
    /// </summary>
    public class PriceDto
    {
        /// <summary>
        /// все вместе
        /// </summary>
        [JsonProperty("total")]
        public int Total { get; set; }

        /// <summary>
        /// комиссия
        /// </summary>
        [JsonProperty("tax")]
        public int Tax { get; set; }

        /// <summary>
        /// статьи
        /// </summary>
        [JsonProperty("articles")]
        public List<ArticleDto> Articles { get; set; }
    }

    /// <summary>
    /// This echoes the search parameters along with the stations actually used.
    /// </summary>
    public class RoutesContextDto
    {
        /// <summary>
        /// станция отправки
        /// </summary>
        [JsonProperty("src")]
        public StationDto SourceStation { get; set; }

        /// <summary>
        /// станция прибытия
        /// </summary>
        [JsonProperty("dst")]
        public StationDto DestinationStation { get; set; }

        /// <summary>
        /// дата отправки
        /// </summary>
        [JsonProperty("dep_date")]
        public System.DateTime DepartureDateTime { get; set; }

        /// <summary>
        /// дата возврата
        /// </summary>
        [JsonProperty("ret_date")]
        public System.DateTime ReturnDateTime { get; set; }

        /// <summary>
        /// доп. станции отправки
        /// </summary>
        [JsonProperty("other_src")]
        public List<StationDto> OtherSourceStations { get; set; }

        /// <summary>
        /// доп. станции прибытия
        /// </summary>
        [JsonProperty("other_dst")]
        public List<StationDto> OtherDestinationStations { get; set; }

        /// <summary>
        /// использованная станция отправки
        /// </summary>
        [JsonProperty("used_src")]
        public string UsedSource { get; set; }

        /// <summary>
        /// использованная станция назначения
        /// </summary>
        [JsonProperty("used_dst")]
        public string UsedDestination { get; set; }
    }

    /// <summary>
    /// This identifies the trip and car that a seat map belongs to.
    /// </summary>
    public class SeatsContextDto
    {
        /// <summary>
        /// Id стоянки
        /// </summary>
        [JsonProperty("guididx")]
        public string GuidIdx { get; set; }

        /// <summary>
        /// The ids here are strings, while RouteVariantDto uses Guid and int for similar values.
        /// </summary>
        [JsonProperty("src_idx")]
        public string SourceId { get; set; }

        [JsonProperty("dst_idx")]
        public string DestinationId { get; set; }

        [JsonProperty("dep_date")]
        public System.DateTime DepartureDate { get; set; }

        [JsonProperty("trip_number")]
        public string TripNumber { get; set; }

        /// <summary>
        /// This is set only for transport that has cars. Otherwise it stays null.
        /// </summary>
        [JsonProperty("car_id")]
        public string CarId { get; set; }

        /// <summary>
        /// id транспортного рейса
        /// </summary>
        [JsonProperty("transport_idx")]
        public string TransportId { get; set; }

        /// <summary>
        /// Id провайдера
        /// </summary>
        [JsonProperty("provider_id")]
        public string ProviderId { get; set; }
    }

    /// <summary>
    /// This is a seat map: codes of free seats and codes of busy seats.
    /// </summary>
    public class SeatsDto
    {
        /// <summary>
        /// контекст 
        /// </summary>
        [JsonProperty("ctx")]
        public SeatsContextDto Context { get; set; }

        /// <summary>
        /// информация о вагоне
        /// </summary>
        [JsonProperty("car_info")]
        public CarInfoDto CarInfo { get; set; }

        /// <summary>
        /// коды свободных мест
        /// </summary>
        [JsonProperty("free_places")] 
        public List<int> FreePlaces { get; set; }

        /// <summary>
        /// коды занятых мест
        /// </summary>
        [JsonProperty("busy_places")]
        public List<int> BusyPlaces { get; set; }
    }

    /// <summary>
    /// This is one sold seat, with its own passenger and its own price breakdown.
    /// </summary>
    public class SoldSeatDto
    {
        /// <summary>
        /// пассажир
        /// </summary>
        [JsonProperty("passenger")]
        public PassengerDto Passenger { get; set; }

        /// <summary>
        /// цены
        /// </summary>
        [JsonProperty("price")]
        public PriceDto Price { get; set; }

        /// <summary>
        /// id места
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// id вагона
        /// </summary>
        [JsonProperty("car_id")]
        public string CarId { get; set; }

        /// <summary>
        /// id типа проезда
        /// </summary>
        [JsonProperty("tos_id")]
        public string TosId { get; set; }
    }

    /// <summary>
    /// This is a minimal station as used in the bus contracts: an id and a name.
    /// </summary>
    public class StationDto
    {
        /// <summary>
        /// id станции
        /// </summary>
        [JsonProperty("idx")]
        public string Id { get; set; }

        /// <summary>
        /// название станции
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// This wraps the list of stations returned by a station lookup.
    /// </summary>
    public class StationsDto
    {
        [JsonProperty("stations")]
        public List<StationDto> Stations { get; set; }
    }

    /// <summary>
    /// This holds only a name. It serves for both the carrier and the insurer.
    /// </summary>
    public class TransporterInsurerDto
    {
        /// <summary>
        /// навзание
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// This describes the trip in a purchase. GuidIdx ties it back to the route variant.
    /// </summary>
    public class TravelDto
    {
        /// <summary>
        /// id идентификатора, полученного ранее при запросе маршрутов
        /// </summary>
        [JsonProperty("guididx")]
        public string GuidIdx { get; set; }

        /// <summary>
        /// станция отправки
        /// </summary>
        [JsonProperty("src")]
        public StationDto SourceStation { get; set; }

        /// <summary>
        /// станция прибытия
        /// </summary>
        [JsonProperty("dst")]
        public StationDto DestinationStation { get; set; }

        /// <summary>
        /// вид транспорта
        /// </summary>
        [JsonProperty("transport_type")]
        public string TransportType { get; set; }

        /// <summary>
        /// дата и время отправки
        /// </summary>
        [JsonProperty("dep_date")]
        public System.DateTime DepartureDateTime { get; set; }

        /// <summary>
        /// дата и время прибытия
        /// </summary>
        [JsonProperty("arr_date")]
        public System.DateTime ArrivalDateTime { get; set; }

        /// <summary>
        /// время отправки
        /// </summary>
        [JsonProperty("src_dep")]
        public System.TimeSpan SourceDepartureTime { get; set; }

        /// <summary>
        /// время прибытия
        /// </summary>
        [JsonProperty("dst_arr")]
        public System.TimeSpan DestinationArrivalTime { get; set; }

        /// <summary>
        /// Продолжительность
        /// </summary>
        [JsonProperty("duration")]
        public System.TimeSpan Duration { get; set; }

        /// <summary>
        /// информация о рейсе
        /// </summary>
        [JsonProperty("trip")]
        public TripDto Trip { get; set; }
    }

    /// <summary>
    /// The state and the electronic-ticket flag are kept as raw strings.
    /// </summary>
    public class TripDto
    {
        /// <summary>
        /// id
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// станция отправки
        /// </summary>
        [JsonProperty("src")]
        public StationDto SourceStation { get; set; }

        /// <summary>
        /// станция прибытия
        /// </summary>
        [JsonProperty("dst")]
        public StationDto DestinationStation { get; set; }

        /// <summary>
        /// перевозчик
        /// </summary>
        [JsonProperty("transporter")]
        public string Transporter { get; set; }

        /// <summary>
        /// id провайдера
        /// </summary>
        [JsonProperty("provider_id")]
        public string ProviderId { get; set; }

        /// <summary>
        /// СТАТУС
        /// </summary>
        [JsonProperty("state")]
        public string State { get; set; }

        /// <summary>
        /// This is kept as text. Its meaning is not set here.
        /// </summary>
        [JsonProperty("hardware")]
        public string Hardware { get; set; }

        /// <summary>
        /// электронный билет
        /// </summary>
        [JsonProperty("el")]
        public string ElectronicTicket { get; set; }

        /// <summary>
        /// название рейса
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// макс. билетов в чеке
        /// </summary>
        [JsonProperty("max_tickets_per_invoice")]
        public int MaxTicketsPerInvoice { get; set; }
    }
}
