// Stand-in for the analytics plug-in: it prints each event hit and sends nothing.
using System;

public class Analytics
{
    public static Analytics gua = new Analytics();

    public void sendEventHit(string category, string action, string label, int value) =>
        Console.WriteLine($"Analytics event {category}, {action}, {label}, {value}");
}
