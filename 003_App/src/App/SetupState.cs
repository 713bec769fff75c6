/*
 * Holds a process-wide static flag that stays false until some code sets it.
 */
namespace App
{
    public class SetupState
    {
        public static bool SetupComplete {get;set;} = false;
    }
}
