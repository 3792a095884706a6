/*
 * Checks the shared nameStatesController against every value of nameUnits.UnitName, since
 * Simulator builds its cards from getTrigger and chains rules through mapActionToTrigger. The
 * tests cover the start lists, the stop lists, display names and the action-to-event mapping. A
 * light's action must map into that light's own event list. Every other unit's action must map to
 * the empty string.
 */
using System.Collections.Generic;
using Common;
using Xunit;

namespace Common.Tests
{
    public class NameStatesControllerTests
    {
        /// <summary>
        /// Fetched once through getInstance and shared by every test in the class.
        /// </summary>
        private static readonly nameStatesController nc = nameStatesController.getInstance();

        private static readonly nameUnits.UnitName[] lights =
        {
            nameUnits.UnitName.lysSov, nameUnits.UnitName.lysBad, nameUnits.UnitName.lysStue
        };

        private static IEnumerable<nameUnits.UnitName> allUnits()
        {
            // Enum.GetValues yields each declared unit, so a unit added to the enum is covered
            // without editing these tests.
            foreach (nameUnits.UnitName un in System.Enum.GetValues(typeof(nameUnits.UnitName)))
            {
                yield return un;
            }
        }

        [Fact]
        public void startListsOfferEveryUnitAndTheLightsShareTheirSixEvents()
        {
            foreach (nameUnits.UnitName un in allUnits())
            {
                Assert.NotEmpty(nc.getTrigger(un));
            }
            string[] lightEvents = { "Slåes På", "Slåes Av", "Blink 1 gang", "Blink 2 gang", "Blink 3 gang", "Blink 4 gang" };
            foreach (nameUnits.UnitName light in lights)
            {
                // Array equality in xUnit checks order as well, so each light must list these six
                // events in exactly this order.
                Assert.Equal(lightEvents, nc.getTrigger(light));
            }
        }

        [Fact]
        public void stopListsLeaveOutWeatherLocationAndDoorbell()
        {
            nameUnits.UnitName[] noAction = { nameUnits.UnitName.var, nameUnits.UnitName.lokasjon, nameUnits.UnitName.dørklokke };
            foreach (nameUnits.UnitName un in allUnits())
            {
                // Both sides are booleans, so the action list must be empty for the three noAction
                // units and non-empty for every other unit.
                Assert.Equal(System.Array.IndexOf(noAction, un) >= 0, nc.getAction(un).Count == 0);
            }
        }

        [Fact]
        public void displayNameIsNorwegianAndEmptyOutsideTheEnum()
        {
            Assert.Equal("Klokkeradio", nc.getNameofUnit(nameUnits.UnitName.vekkerklokke));
            Assert.Equal("Dørklokke", nc.getNameofUnit(nameUnits.UnitName.dørklokke));
            Assert.Equal("", nc.getNameofUnit((nameUnits.UnitName)99));
        }

        [Fact]
        public void onlyALightsActionBecomesThatLightsOwnEvent()
        {
            foreach (nameUnits.UnitName un in allUnits())
            {
                bool isLight = System.Array.IndexOf(lights, un) >= 0;
                foreach (string action in nc.getAction(un))
                {
                    string trigger = nc.mapActionToTrigger(action, un);
                    if (isLight)
                    {
                        Assert.Contains(trigger, nc.getTrigger(un));
                    }
                    else
                    {
                        // An empty string is what makes Simulator.fire stop chaining at the
                        // receiver.
                        Assert.Equal("", trigger);
                    }
                }
            }
            // Worked case: the action Slå På on lysBad becomes that light's event Slåes På.
            Assert.Equal("Slåes På", nc.mapActionToTrigger("Slå På", nameUnits.UnitName.lysBad));
            Assert.Equal("", nc.mapActionToTrigger("Vis melding", nameUnits.UnitName.lysStue));
        }
    }
}
