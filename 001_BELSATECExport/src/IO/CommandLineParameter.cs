/*
 * Reads positional command-line arguments into typed values: position 0 as a string, positions 1
 * and 2 as optional integers, with missing entries becoming null. ExistParameter reports whether
 * the minimum needed is present, which is a non-blank first argument and a positive second one;
 * the third is not checked there.
 */
namespace EvteRio.IO
{
    public class CommandLineParameter
    {
        public string UdlFile { get; }

        public int? UserId { get; }

        public int? AuftragId { get; }

        public CommandLineParameter(
            string[] args)
        {
            this.UdlFile = this.ArgsStringValue(
                args,
                0);
            this.UserId = this.ArgsIntValue(
                args,
                1);
            this.AuftragId = this.ArgsIntValue(
                args,
                2);
        }

        private string ArgsStringValue(
            string[] args,
            int i)
        {
            if (args.Length > i)
            {
                return args[i];
            }

            return null;
        }

        private int? ArgsIntValue(
            string[] args,
            int i)
        {
            // An argument that is present but not an integer, such as "abc", yields null just like
            // a missing one, so callers cannot tell the two apart.
            if (args.Length > i
                && int.TryParse(
                    args[i],
                    out var value))
            {
                return value;
            }

            return null;
        }

        public bool ExistParameter()
        {
            return this.ExistUdlFile()
                   && this.ExistUserId();
        }

        private bool ExistUserId()
        {
            // Zero and negative values, for example "0", count as absent.
            return this.UserId != null
                   && this.UserId > 0;
        }

        private bool ExistUdlFile()
        {
            return !string.IsNullOrWhiteSpace(this.UdlFile);
        }
    }
}
