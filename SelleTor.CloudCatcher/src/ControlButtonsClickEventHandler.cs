/*
 * Plain holder pairing a button action name with a string-keyed data dictionary; it does no
 * processing, and both members start null.
 */
using System;
using System.Collections.Generic;

namespace SelleTor.CloudCatcher
{
    public class ControlButtonsClickEventHandler
    {
        private string action;
        private Dictionary<string, string> eventData;
        public Dictionary<string, string> EventData
        {
            set { eventData = value; }
            get { return eventData; }
        }

        public string Action
        {
            get { return action; }
            set { action = value; }
        }
    }
}
