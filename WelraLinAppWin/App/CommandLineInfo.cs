/*
 * Turns a command-line argument array into flags for four switches and an optional data folder
 * path, all parsed once in the constructor and read back through read-only properties. Switch
 * names must match exactly, including case. A word that is not a switch is ignored unless it
 * directly follows "-dd", in which case it becomes the data folder.
 */
namespace FenteNor.App
{
    public class CommandLineInfo
    {
        public const string EnableOption = "-enable";
        public const string DisableOption = "-disable";
        public const string StartOption = "-start";
        public const string StopOption = "-stop";
        public const string DataFolderFullNameOption = "-dd";

        private bool hasEnableOption;
        private bool hasDisableOption;
        private bool hasStartOption;
        private bool hasStopOption;
        private string dataFolderFullName;
        private bool hasOptions;

        public CommandLineInfo(string[] args)
        {
            string previousArgument = null;
            // A null array throws here, and an empty array leaves every flag false and the folder
            // null.
            foreach (var s in args)
            {
                switch (s)
                {
                    case EnableOption:
                        hasEnableOption = true;
                        break;

                    case DisableOption:
                        hasDisableOption = true;
                        break;

                    case StartOption:
                        hasStartOption = true;
                        break;

                    case StopOption:
                        hasStopOption = true;
                        break;

                    default:
                        // "-dd" itself lands in this branch and only sets previousArgument. If it
                        // is repeated, the last value wins. If it is the final argument, the
                        // folder stays null. "-dd -start" sets the start flag and no folder,
                        // because "-start" matches its own case first.
                        if (previousArgument == DataFolderFullNameOption)
                        {
                            this.dataFolderFullName = s;
                        }
                        break;
                }

                previousArgument = s;
                // Set for any argument, recognised or not, so HasOptions is false only when the
                // array is empty.
                hasOptions = true;
            }
        }

        public string DataFolderFullName
        {
            get { return dataFolderFullName; }
        }

        public bool HasEnableOption
        {
            get { return hasEnableOption; }
        }

        public bool HasDisableOption
        {
            get { return hasDisableOption; }
        }

        public bool HasStartOption
        {
            get { return hasStartOption; }
        }

        public bool HasStopOption
        {
            get { return hasStopOption; }
        }

        public bool HasOptions
        {
            get { return hasOptions; }
        }
    }
}
