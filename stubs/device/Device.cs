// Stand-in for the tracking device, not its firmware: speaks the AT protocol of the README on its
// standard input and output, which socat joins to a pseudo-terminal. It keeps its password, its
// versions and IMEI, given at its start, and the configurations written to it.
//   Device.exe PASSWORD SOFTWARE_VERSION HARDWARE_VERSION PROTOCOL_VERSION IMEI
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

class Device
{
    static string[] configuration_names = { "GTCFG", "GTGAM" };
    static Dictionary<string, string> configurations = new Dictionary<string, string>();
    static string password;
    static string[] versions;
    static Stream input = Console.OpenStandardInput();

    static void Main(string[] args)
    {
        password = args[0];
        versions = new string[] { args[1], args[2], args[3], args[4] };
        Stream output = Console.OpenStandardOutput();
        StringBuilder command = new StringBuilder();
        int b;
        while ((b = input.ReadByte()) >= 0)
        {
            if (b != '$')
            {
                command.Append((char)b);
                continue;
            }
            byte[] reply = Encoding.ASCII.GetBytes(Answer(command.ToString().Trim()));
            command.Clear();
            output.Write(reply, 0, reply.Length);
            output.Flush();
        }
    }

    // AT+GTXXX={password},{fields},FFFF, the '$' already taken off.
    static string Answer(string command)
    {
        Match m = Regex.Match(command, @"^AT\+(GT[A-Z]{3})=([^,]*),(?:(.*),)?FFFF$");
        if (!m.Success)
        {
            return "+ERR:UNKNOWN,FFFF$";
        }
        string name = m.Groups[1].Value;
        string fields = m.Groups[3].Value;
        string[] field = fields.Split(',');
        if (m.Groups[2].Value != password)
        {
            return "+ERR:" + name + ",PASSWORD,FFFF$";
        }
        if (name == "GTWKP" || name == "GTSLP")
        {
            return "+ACK:" + name + ",FFFF$";
        }
        if (name == "GTRTO" && field[0] == "08")
        {
            return "+RESP:GTVER," + string.Join(",", versions) + ",FFFF$";
        }
        if (name == "GTRTO" && field[0] == "02")
        {
            string read = "GT" + (field.Length > 1 ? field[1] : "");
            return configurations.ContainsKey(read) ? "+RESP:" + read + "," + configurations[read] + ",FFFF$" : "+ERR:GTRTO,02,FFFF$";
        }
        if (name == "GTRTO")
        {
            return "+ACK:GTRTO," + field[0] + ",FFFF$";
        }
        if (name == "GTUPD")
        {
            // The stated number of bytes that follow is firmware, not commands.
            int length = int.Parse(field[0]);
            int received = 0;
            while (received < length && input.ReadByte() >= 0)
            {
                received++;
            }
            return "+ACK:GTUPD," + received + ",FFFF$";
        }
        if (Array.IndexOf(configuration_names, name) < 0)
        {
            return "+ERR:" + name + ",FFFF$";
        }
        configurations[name] = fields;
        if (name == "GTCFG" && field[0] != "")
        {
            password = field[0];
        }
        return "+ACK:" + name + ",FFFF$";
    }
}
