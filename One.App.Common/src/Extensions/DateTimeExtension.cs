/*
 * Turns a past moment into a short Dutch relative-time phrase, measured against the local clock.
 */
using System;

namespace One.App.Common.Extensions
{
    public static class DateTimeExtension
    {
        public static string ToTimeAgoString(this DateTime dateTime)
        {
            var timeSpan = DateTime.Now - dateTime;
            if (timeSpan <= TimeSpan.FromSeconds(60))
                return $"{timeSpan.Seconds} {(timeSpan.Seconds == 1 ? "seconde" : "seconden")} geleden";
            if (timeSpan <= TimeSpan.FromMinutes(60))
                return $"{timeSpan.Minutes} {(timeSpan.Minutes == 1 ? "minuut" : "minuten")} geleden";
            if (timeSpan <= TimeSpan.FromHours(24))
                return $"{timeSpan.Hours} {(timeSpan.Hours == 1 ? "uur" : "uren")} geleden";
            if (timeSpan <= TimeSpan.FromDays(30))
                return $"{timeSpan.Days} {(timeSpan.Days == 1 ? "dag" : "dagen")} geleden";
            // Each unit takes its singular form only when the count is 1. Beyond 30 days a month
            // counts as 30 days and a year as 365, so 45 days gives 1 maand and 400 days gives 1
            // jaar.
            if (timeSpan <= TimeSpan.FromDays(365))
                return $"{timeSpan.Days/30} {(timeSpan.Days/30 == 1 ? "maand" : "maanden")} geleden";
            return $"{timeSpan.Days/365} {(timeSpan.Days/365 == 1 ? "jaar" : "jaren")} geleden";
        }
    }
}
