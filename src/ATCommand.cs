using System;

namespace DorleRel
{
    public enum CommandState { None, OK, Error, PasswordError }

    public enum CommandType { SimpleCommand, ComplexCommand }

    /// <summary>The steps of a complex command, in the order they are sent.</summary>
    public enum CommandStep { Wakeup, ReadSoftwareVersion, ReadHardwareVersion, ReadProtocolVersion, ReadIMEI, ExecutingCMD, GotoSleep }

    /// <summary>
    /// One command to the device. mainForm queues it in Queue_ATCs, sends it when the link is free
    /// and hands each whole reply to CommandParse.
    /// </summary>
    public class ATCommand
    {
        // The protocol's fixed texts, each with the password as {0}. The four asks share the
        // GTRTO VER sub-command; its reply carries every version and the IMEI.
        public const string WAKEUP = "AT+GTWKP={0},FFFF$";
        public const string ASK_VERSION = "AT+GTRTO={0},08,,,,,,FFFF$";
        public const string SLEEP = "AT+GTSLP={0},FFFF$";
        public const string UPGRADE = "AT+GTUPD={0},{1},FFFF$";

        /// <summary>What the log shows and CommandParse matches on, e.g. "Write GTGAM" or "Ask IMEI".</summary>
        public string Text;
        /// <summary>The key of the page the command belongs to, e.g. "GTGAM".</summary>
        public string BelongTo;
        public CommandType Type;
        public CommandStep Step = CommandStep.Wakeup;
        public CommandState State = CommandState.None;
        public CommandState CurrentState = CommandState.None;
        public string Result = "";
        /// <summary>The reply to the step sent last, as far as it has arrived.</summary>
        public string str_receive = "";

        // Made when the command is sent, so that it carries Program.password as it is then.
        private Func<string> at_text;

        public ATCommand(string text, string belongTo, CommandType type, Func<string> atText)
        {
            Text = text;
            BelongTo = belongTo;
            Type = type;
            at_text = atText;
        }

        /// <summary>The AT text to send now: for a complex command, that of its current step.</summary>
        public string GetATText()
        {
            if (Type == CommandType.ComplexCommand)
            {
                switch (Step)
                {
                    case CommandStep.Wakeup:
                        return string.Format(WAKEUP, Program.password);
                    case CommandStep.GotoSleep:
                        return string.Format(SLEEP, Program.password);
                    case CommandStep.ExecutingCMD:
                        break;
                    default:
                        return string.Format(ASK_VERSION, Program.password);
                }
            }
            return at_text();
        }

        /// <summary>The state that a whole reply gives its command.</summary>
        public static CommandState ReplyState(string reply)
        {
            reply = reply.Trim();
            if (reply.StartsWith("+ACK:") || reply.StartsWith("+RESP:"))
            {
                return CommandState.OK;
            }
            if (reply.StartsWith("+ERR:") && reply.ToUpper().Contains("PASSWORD"))
            {
                return CommandState.PasswordError;
            }
            return CommandState.Error;
        }
    }
}
