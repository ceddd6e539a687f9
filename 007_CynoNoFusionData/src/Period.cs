/*
 * Time periods as lengths in seconds: Hour 3600, Day 86400; Undefined is -1.
 */
namespace CynoNo.Fusion.Data
{
    public enum Period
    {
        Undefined = -1,
        Tick      =  0,
        Second    =  1,
        Minute    =  60,
        Hour      =  60 * 60,
        Day       =  24 * 60 * 60,
        Week      =  7 * 24 * 60 * 60,
        Month     =  30 * 24 * 60 * 60
    }
}
