using System;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// Класс, хранящий имя необходимого файла с проекцией памяти, чтобы иметь доступ к данным
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MemoryFileWrapper : IMemoryMappedFile, IDisposable
    {
        private string name;

        public MemoryMappedFile File { get; private set; }

        /// <summary>
        /// Создается файл со сгенерированным именем и заданным размером данных
        /// </summary>
        /// <param name="capacity">Требуемая емкость</param>
        public MemoryFileWrapper(long capacity)
        {
            // A new GUID is used as the map name, so each instance creates a distinct named map
            // that another process can open by that name.
            name = Guid.NewGuid().ToString();
            File = MemoryMappedFile.CreateNew(name, capacity);
        }

        /// <summary>
        /// Attaches to a map that another instance created. OpenExisting throws if no map with that
        /// name exists at the moment.
        /// </summary>
        public MemoryFileWrapper(IMemoryMappedFile source)
        {
            name = source.GetName();
            File = MemoryMappedFile.OpenExisting(name);
        }

        /// <summary>
        /// Закрывает файл, очищает память (тоже сток, что и Dispose())
        /// </summary>
        public void Close()
        {
            Dispose();
        }

        /// <summary>
        /// Закрывает файл, очищает память
        /// </summary>
        public void Dispose()
        {
            // Dispose only releases this handle; the map stays alive while any other handle to it
            // is still open.
            File.Dispose();
        }

        /// <summary>
        /// Возвращает имя файла
        /// </summary>
        /// <returns>Имя файла</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetName()
        {
            return name;
        }
    }
}
