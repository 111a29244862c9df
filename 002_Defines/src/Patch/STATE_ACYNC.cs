/*
 * Carries a pending write's file name, owning PatchBase, open stream and completion function from
 * SaveFileAsync through EndWriteCallback to the drain in PatchManager.Check.
 */
using System;
using System.IO;

namespace Patch
{
    public class STATE_ACYNC
    {
        public string filename;
        public PatchBase patchBase;
        public FileStream fs;
        public Func<string, PatchBase, bool> func;

        public STATE_ACYNC(string filename, PatchBase patchBase, FileStream fs, Func<string, PatchBase, bool> func)
        {
            this.filename = filename;
            this.fs = fs;
            this.patchBase = patchBase;
            this.func = func;
        }
    }
}
