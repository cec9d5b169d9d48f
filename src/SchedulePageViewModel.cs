namespace NorviBex
{
    public class SchedulePageViewModel
    {
    }
}
