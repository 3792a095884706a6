/*
 * Names the thirteen house units. Because var comes first, it is the default value of any unset
 * field of this type.
 */
namespace Common
{
    public class nameUnits
    {
        public enum UnitName
        {
            var,
            mobil,
            roykvarsler,
            innbrudd,
            lysSov,
            lysBad,
            lysStue,
            lokasjon,
            ramme,
            kaffetrakter,
            vekkerklokke,
            tv,
            dørklokke
        };
    }
}
