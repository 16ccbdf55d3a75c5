using KFS.FileSystems;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace UndoIt
{
    /// <summary>
    /// Writes found files out one after the other on a thread of its own, so that the page never
    /// waits for a disk.
    /// </summary>
    public class FileSavingQueue
    {
        private const ulong chunkSize = 1024 * 1024;
        private readonly Queue<KeyValuePair<string, IFileSystemNode>> queue = new Queue<KeyValuePair<string, IFileSystemNode>>();
        private Thread savingThread;

        /// <summary>
        /// Creates the file at once, so that the next file's free name is chosen past it, and
        /// queues its writing.
        /// </summary>
        public void Push(string _filePath, IFileSystemNode _node)
        {
            File.Create(_filePath).Dispose();
            lock (queue)
            {
                queue.Enqueue(new KeyValuePair<string, IFileSystemNode>(_filePath, _node));
                if (savingThread == null)
                {
                    savingThread = new Thread(SaveAll) { IsBackground = true };
                    savingThread.Start();
                }
            }
        }

        private void SaveAll()
        {
            while (true)
            {
                KeyValuePair<string, IFileSystemNode> item;
                lock (queue)
                {
                    if (queue.Count == 0)
                    {
                        savingThread = null;
                        return;
                    }
                    item = queue.Dequeue();
                }
                using (var output = new FileStream(item.Key, FileMode.Create, FileAccess.Write))
                {
                    for (ulong offset = 0; offset < item.Value.Size; offset += chunkSize)
                    {
                        byte[] bytes = item.Value.GetBytes(offset, Math.Min(chunkSize, item.Value.Size - offset));
                        output.Write(bytes, 0, bytes.Length);
                    }
                }
            }
        }
    }
}
