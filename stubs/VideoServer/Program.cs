// Replacement for the video service (see README): serves the app's calls from data/.
System.Console.WriteLine("VideoServer");
