namespace HD1CManager
{
    /// <summary>
    /// One record of the user list. The file holds more fields than these; JsonConvert ignores
    /// the ones that are not declared here.
    /// </summary>
    class User
    {
        public int radio_id { get; set; }
        public string callsign { get; set; }
        public string fname { get; set; }
        public string surname { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string country { get; set; }
        public string remarks { get; set; }
    }
}
