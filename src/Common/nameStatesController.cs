/*
 * Central lookup for the thirteen units of nameUnits.UnitName: their display names, the trigger
 * phrases each can raise, the actions each can receive, and image loading from the img folder. A
 * single shared instance is created on the first getInstance call. The phrase lists are built
 * fresh on every call, so callers may change them freely. mapActionToTrigger links the two phrase
 * tables for the three ceiling lights by turning an action phrase into the matching trigger
 * phrase.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace Common
{
    public class nameStatesController
    {
        /// <summary>
        /// Null until the first getInstance call. The constructor is private, so getInstance is the
        /// only way to obtain an instance.
        /// </summary>
        private static nameStatesController instance;

        public static nameStatesController getInstance()
        {
            if (instance == null)
            {
                instance = new nameStatesController();
            }
            return instance;
        }


        /// <summary>
        /// Holds no state, so construction does no work.
        /// </summary>
        private nameStatesController()
        {

        }

        /// <summary>
        /// Maps each unit to its Norwegian display label. Every defined member has a case; the
        /// default branch returns an empty string only for values cast from integers outside the
        /// enum, for example (nameUnits.UnitName)13.
        /// </summary>
        public string getNameofUnit(nameUnits.UnitName un)
        {
            switch (un)
            {
                // These labels are the names shown on screen by myListElement and HouseItem, so
                // changing one changes the visible text.
                case nameUnits.UnitName.var:
                    return "Værstasjon";
                case nameUnits.UnitName.mobil:
                    return "Min Mobil";
                case nameUnits.UnitName.roykvarsler:
                    return "Røykvarsler";
                case nameUnits.UnitName.innbrudd:
                    return "Innbruddsalarm";
                case nameUnits.UnitName.lysSov:
                    return "Taklys Soverom";
                case nameUnits.UnitName.lysBad:
                    return "Taklys Bad";
                case nameUnits.UnitName.lysStue:
                    return "Taklys Stue";
                case nameUnits.UnitName.lokasjon:
                    return "Min Lokasjon";
                case nameUnits.UnitName.ramme:
                    return "Digital Fotoramme";
                case nameUnits.UnitName.kaffetrakter:
                    return "Kaffetrakter";
                case nameUnits.UnitName.vekkerklokke:
                    return "Klokkeradio";
                case nameUnits.UnitName.tv:
                    return "TV";
                case nameUnits.UnitName.dørklokke:
                    return "Dørklokke";
                default:
                    return "";
            }
        }

        public List<string> getTrigger(nameUnits.UnitName un)
        {
            // Builds a new list on each call, so one caller's changes never reach another. Every
            // defined member adds at least one entry, while values outside the enum match no case
            // and get an empty list.
            List<string> li = new List<string>();
            switch (un)
            {
                // The weather station reports three conditions and seven temperature bands, ten
                // entries in all.
                case nameUnits.UnitName.var:
                    li.Add("Melder Sol");
                    li.Add("Melder Regn");
                    li.Add("Melder Vind");
                    li.Add("Melder under -10 grader");
                    li.Add("Melder mellom -10 og 0 grader");
                    li.Add("Melder mellom 0 og 10 grader");
                    li.Add("Melder mellom 10 og 15 grader");
                    li.Add("Melder mellom 15 og 20 grader");
                    li.Add("Melder mellom 20 og 25 grader");
                    li.Add("Melder over 25 grader ute");
                    break;
                case nameUnits.UnitName.mobil:
                    li.Add("Send bildemelding til nr 05000");
                    break;
                case nameUnits.UnitName.roykvarsler:
                    li.Add("Blir Utløst");
                    break;
                case nameUnits.UnitName.innbrudd:
                    li.Add("Blir Utløst");
                    break;
                // The three ceiling lights share the same six triggers, in the same order as their
                // six actions in getAction. mapLightActionToTrigger depends on the exact wording
                // of both lists.
                case nameUnits.UnitName.lysSov:
                    li.Add("Slåes På");
                    li.Add("Slåes Av");
                    li.Add("Blink 1 gang");
                    li.Add("Blink 2 gang");
                    li.Add("Blink 3 gang");
                    li.Add("Blink 4 gang");
                    break;
                case nameUnits.UnitName.lysBad:
                    li.Add("Slåes På");
                    li.Add("Slåes Av");
                    li.Add("Blink 1 gang");
                    li.Add("Blink 2 gang");
                    li.Add("Blink 3 gang");
                    li.Add("Blink 4 gang");
                    break;
                case nameUnits.UnitName.lysStue:
                    li.Add("Slåes På");
                    li.Add("Slåes Av");
                    li.Add("Blink 1 gang");
                    li.Add("Blink 2 gang");
                    li.Add("Blink 3 gang");
                    li.Add("Blink 4 gang");
                    break;
                case nameUnits.UnitName.lokasjon:
                    // Location triggers come in enter and leave pairs for four rooms, plus leaving
                    // and entering the house, ten entries in all.
                    li.Add("Går Inn i Stuen");
                    li.Add("Forlater Stuen");
                    li.Add("Går Inn på Kjøkkenet");
                    li.Add("Forlater Kjøkkenet");
                    li.Add("Går Inn på Soverommet");
                    li.Add("Forlater Soverommet");
                    li.Add("Går Inn på Badet");
                    li.Add("Forlater Badet");
                    li.Add("Forlater Huset");
                    li.Add("Kommer Inn I Huset");
                    break;
                case nameUnits.UnitName.ramme:
                    li.Add("Skifter bilde");
                    break;
                case nameUnits.UnitName.kaffetrakter:
                    // The coffee maker reports being done plus five running-time thresholds from
                    // one to five hours. The TV below has the same five thresholds without the
                    // done entry.
                    li.Add("Ferdig");
                    li.Add("Stått på i over 1 time");
                    li.Add("Stått på i over 2 time");
                    li.Add("Stått på i over 3 time");
                    li.Add("Stått på i over 4 time");
                    li.Add("Stått på i over 5 time");
                    break;
                case nameUnits.UnitName.vekkerklokke:
                    li.Add("Blir Utløst");
                    break;
                case nameUnits.UnitName.tv:
                    li.Add("Stått på i over 1 time");
                    li.Add("Stått på i over 2 time");
                    li.Add("Stått på i over 3 time");
                    li.Add("Stått på i over 4 time");
                    li.Add("Stått på i over 5 time");
                    break;
                case nameUnits.UnitName.dørklokke:
                    li.Add("Ringer på");
                    li.Add("Ringer på 1 gang");
                    li.Add("Ringer på 2 ganger");
                    break;
            }
            return li;
        }

        /// <summary>
        /// Lists what each unit can be told to do, again as a new list per call. The weather
        /// station, location and doorbell cases add nothing, so those units get an empty list.
        /// </summary>
        public List<string> getAction(nameUnits.UnitName un)
        {
            List<string> li = new List<string>();
            switch (un)
            {
                case nameUnits.UnitName.var:
                    break;
                case nameUnits.UnitName.mobil:
                    li.Add("Varsling via SMS");
                    break;
                // The smoke detector and burglar alarm take only on and off, worded like the light
                // trigger phrases rather than the light action phrases.
                case nameUnits.UnitName.roykvarsler:
                    li.Add("Slåes På");
                    li.Add("Slåes Av");
                    break;
                case nameUnits.UnitName.innbrudd:
                    li.Add("Slåes På");
                    li.Add("Slåes Av");
                    break;
                // Light actions use the imperative form, for example Slå På, while the light
                // triggers use the passive Slåes På. mapLightActionToTrigger converts between the
                // two.
                case nameUnits.UnitName.lysSov:
                    li.Add("Slå På");
                    li.Add("Slå Av");
                    li.Add("Blinker 1 gang");
                    li.Add("Blinker 2 gang");
                    li.Add("Blinker 3 gang");
                    li.Add("Blinker 4 gang");
                    break;
                case nameUnits.UnitName.lysBad:
                    li.Add("Slå På");
                    li.Add("Slå Av");
                    li.Add("Blinker 1 gang");
                    li.Add("Blinker 2 gang");
                    li.Add("Blinker 3 gang");
                    li.Add("Blinker 4 gang");
                    break;
                case nameUnits.UnitName.lysStue:
                    li.Add("Slå På");
                    li.Add("Slå Av");
                    li.Add("Blinker 1 gang");
                    li.Add("Blinker 2 gang");
                    li.Add("Blinker 3 gang");
                    li.Add("Blinker 4 gang");
                    break;
                case nameUnits.UnitName.lokasjon:
                    break;
                case nameUnits.UnitName.ramme:
                    li.Add("Vis nyeste bilde");
                    li.Add("Legg til i bildelisten");
                    break;
                case nameUnits.UnitName.kaffetrakter:
                    li.Add("Slåes På");
                    li.Add("Slåes Av");
                    break;
                case nameUnits.UnitName.vekkerklokke:
                    // The clock radio's alarm can be switched on or off, or its sound set for
                    // sunny or rainy weather: four actions.
                    li.Add("Alarm Slåes På");
                    li.Add("Alarm Slåes Av");
                    li.Add("Sett alarmlyd til solskinnslåter");
                    li.Add("Sett alarmlyd til regnværslåter");
                    break;
                case nameUnits.UnitName.tv:
                    li.Add("Slåes På");
                    li.Add("Slåes Av");
                    li.Add("Vis melding");
                    break;
                case nameUnits.UnitName.dørklokke:
                    break;
            }
            return li;
        }

        /// <summary>
        /// A null name falls back to question.png. Any name is appended to the img folder that the
        /// build copies beside the program's exe, so it must be a bare file name. For example, null
        /// resolves to question.png inside that folder.
        /// </summary>
        public ImageSource getImageSource(string name)
        {
            ImageSourceConverter isc = new ImageSourceConverter();
            if (name == null) name = "question.png";
            name = "pack://siteoforigin:,,,/img/" + name;
            // The converter returns object, hence the cast.
            return (ImageSource)isc.ConvertFromString(name);
        }

        /// <summary>
        /// Only the three ceiling lights have a mapping. Every other unit, any value outside the
        /// enum and any unrecognised light action all yield an empty string. For example, lysBad
        /// with Blinker 3 gang returns Blink 3 gang.
        /// </summary>
        public string mapActionToTrigger(string action, nameUnits.UnitName un)
        {
            string retString = "";
            switch (un)
            {
                case nameUnits.UnitName.var:
                    break;
                case nameUnits.UnitName.mobil:
                    break;
                case nameUnits.UnitName.roykvarsler:
                    break;
                case nameUnits.UnitName.innbrudd:
                    break;
                case nameUnits.UnitName.lysSov:
                    retString = mapLightActionToTrigger(action);
                    break;
                case nameUnits.UnitName.lysBad:
                    retString = mapLightActionToTrigger(action);
                    break;
                case nameUnits.UnitName.lysStue:
                    retString = mapLightActionToTrigger(action);
                    break;
                case nameUnits.UnitName.lokasjon:
                    break;
                case nameUnits.UnitName.ramme:
                    break;
                case nameUnits.UnitName.kaffetrakter:
                    break;
                case nameUnits.UnitName.vekkerklokke:
                    break;
                case nameUnits.UnitName.tv:
                    break;
                case nameUnits.UnitName.dørklokke:
                    break;
                // Values outside the enum land here and keep the empty string.
                default:
                    break;
            }
            return retString;
        }
        /// <summary>
        /// string.Equals compares ordinally and is case-sensitive, so the action must match
        /// getAction's light wording exactly; slå på, for example, returns an empty string. A null
        /// action throws NullReferenceException at the first Equals call.
        /// </summary>
        private static string mapLightActionToTrigger(string action)
        {
            string retString = "";
            if (action.Equals("Slå På"))
            {
                retString = "Slåes På";
            }
            else if (action.Equals("Slå Av"))
            {
                retString = "Slåes Av";
            }
            else if (action.Equals("Blinker 1 gang"))
            {
                retString = "Blink 1 gang";
            }
            else if (action.Equals("Blinker 2 gang"))
            {
                retString = "Blink 2 gang";
            }
            else if (action.Equals("Blinker 3 gang"))
            {
                retString = "Blink 3 gang";
            }
            else if (action.Equals("Blinker 4 gang"))
            {
                retString = "Blink 4 gang";
            }
            // An empty result means no light action matched.
            return retString;
        }
    }
}
