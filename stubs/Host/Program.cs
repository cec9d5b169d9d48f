// Starts the app on the phone stand-in (Phone.cs): prints the top page, then takes a line at a
// time until input ends.
var phone = Phone.Start(Console.Out);
Console.Write(phone.Render());
for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    phone.Do(line);
    Console.Write(phone.Render());
}
