/*
 * Describes a promotional offer and builds its display label from Title, Enabled and StartDate.
 */
using System;

namespace ZenleNex
{
    public class News
    {
        public string Img { get; set; }
        public string Link { get; set; }
        public string StartDate { get; set; }
        public string Title { get; set; }
        public bool Enabled { get; set; }

        public bool Active { get; set; }

        /// <summary>
        /// An enabled offer whose StartDate DateTime.TryParse accepts under the current culture
        /// shows the title plus its start day and month as dd/MM. An unreadable date shows the
        /// title alone. A disabled offer is labelled not active, whatever its date.
        /// </summary>
        public string Label
        {
            get
            {
                if(Enabled == true)
                {
                    DateTime dt;
                    if(DateTime.TryParse(StartDate, out dt)==true)
                    {
                        return string.Format("{0} - promozione attiva dal {1}", Title, dt.ToString("dd/MM"));
                    }
                    else
                    {
                        return string.Format("{0}", Title);
                    }
                }
                else
                {
                    return string.Format("{0} - promozione NON attiva", Title);
                }
               
            }
        }
    }
}
