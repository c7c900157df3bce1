/*
 * Holds one movement entry for an animal: its code, move date, move type and code, and source and
 * destination farm codes. It also holds optional ids of the movement, the report and their detail
 * rows, which are null until set.
 */
using System;

namespace winreg.Helpers.ApiModel
{
    class ApiIndRegister
    {
        public int Id { get; set; }
        public string animalCode { get; set; }
        public DateTime datumPohybu { get; set; }
        public string moveType { get; set; }
        public string farmFromCode { get; set; }
        public string farmToCode { get; set; }
        public string moveCode { get; set; }

        public string farmCode { get; set; }

        public int? movementId { get; set; }
        public int? movementDetailId { get; set; }
        public int? reportId { get; set; }
        public int? reportDetailId { get; set; }
        public string statM { get; set; }
    }
}
