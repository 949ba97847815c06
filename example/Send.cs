/*
 * Sends mail from command-line arguments and prints SendMail's result; the ninth argument defaults
 * to empty.
 */
#:project ../src/MailLibrary/MailLibrary.csproj
System.Console.WriteLine(new MailLibrary.MailClass().SendMail(args[0], int.Parse(args[1]), bool.Parse(args[2]), args[3], args[4], args[5], args[6], args[7], args.Length > 8 ? args[8] : ""));
