using Interfaces.BarcodeReader.Enums;
using Interfaces.BarcodeReader.Events;
using Interfaces.Device;

using System;
using System.Collections.Generic;

namespace Interfaces.BarcodeReader
{
    /// <summary>
    /// Contract for a configurable barcode reader; most settings come as a pair, one method that
    /// sends and one that only builds the command.
    /// </summary>
    public interface IBarcodeReader : IDevice, IDisposable
    {
        DeviceStatus DeviceStatus { get; }
        /// <summary>
        /// Raised for each decoded barcode.
        /// </summary>
        event EventHandler<BarcodeReadEventArgs> BarcodeRead;
        /// <summary>
        /// Raised when the device status changes; DeviceStatus holds the latest value.
        /// </summary>
        event EventHandler<BarcodeReaderStatusChanged> StatusChanged;

        void BadReadMessage(bool on);
        void BeepOnUnknownCharacter(bool turnOn);
        /// <summary>
        /// Sends each command in the given order; a later command can override an earlier one for
        /// the same setting.
        /// </summary>
        void ChangeSettings(params char[][] commands);
        void ChangeSettings(IEnumerable<char[]> commands);
        /// <summary>
        /// Batch variant of ChangeSettings, taking the same commands built by the Get...Command
        /// methods.
        /// </summary>
        void ChangeSettingsUseBatch(params char[][] commands);
        void EnableTimeoutBetweenSameDecodes(bool enable = true);
        void FactoryDefaults();
        void FunctionKeyMapping(bool isEnable);
        /// <summary>
        /// The Get...Command methods only build a command and send nothing, so several can be
        /// gathered and passed to ChangeSettings or ChangeSettingsUseBatch.
        /// </summary>
        char[] GetBadReadMessageCommand(bool on);
        char[] GetBeepOnUnknownCharacterCommand(bool turnOn);
        char[] GetEnableTimeoutBetweenSameDecodesCommand(bool enable = true);
        char[] GetFactoryDefaultsCommand();
        char[] GetFunctionKeyMappingCommand(bool isEnable);
        char[] GetGoodReadBeepCommand(bool powerOn);
        char[] GetNumericKeypadCommand(bool isEnable);
        /// <summary>
        /// Returns the raw bytes of the image held by the reader.
        /// </summary>
        byte[] GetPictreBytes();
        char[] GetPowerOnBeepCommand(bool powerOn);
        char[] GetSetBadReadMessageCommand(string message);
        char[] GetSetBeepTypeCommand(BeepType beepType);
        char[] GetSetBeepVolumeCommand(BeepVolume beepVolume);
        char[] GetSetConnectionInterfaceCommand(ConnectionInterface connectionInterface);
        char[] GetSetConvertCaseCommand(ConvertCase convertCase);
        char[] GetSetDataBitsCommand(DataBits bits);
        char[] GetSetDecodeSessionTimeoutCommand(uint timeout);
        /// <summary>
        /// Builds the command for one edge of the decoding area; percentage is a byte, so values
        /// from 0 to 255 compile.
        /// </summary>
        char[] GetSetDecodingAreaCommand(DecodingArea decodingArea, byte percentage);
        char[] GetSetEmulateALTKeypadCommand(EmulateALTKeypad emulate);
        char[] GetSetGetGoodReadVoicePromptVolumeCommand(BeepVolume volume);
        char[] GetSetIlluminationCommand(Illumination illumination);
        /// <summary>
        /// Delay is a byte, so values above 255 cannot be passed.
        /// </summary>
        char[] GetSetInterKeystrokeDelayCommand(byte delay);
        char[] GetSetModeCommand(Modes mode);
        char[] GetSetParityCheckCommand(ParityCheck parityCheck);
        /// <summary>
        /// Rate is a ushort, so it ranges from 0 to 65535.
        /// </summary>
        char[] GetSetPollingRateCommand(ushort rate);
        char[] GetSetSensitivityCommand(byte sensitivity);
        char[] GetSetStopBitsCommand(StopBits bits);
        char[] GetSetTimeoutBetweenDecodesCommand(ushort timeout);
        char[] GetSetTimeoutBetweenDecodesSameBarcodeCommand(ushort timeout);
        char[] GetSetUSBCountryKeyboardTypeCommand(USBCountryKeyboardType contry);
        char[] GetTransmitProgrammingBarcodeDataCommand(bool transmit);
        char[] GetAreaDecodingCommand(AreaDecoding area);
        void GoodReadBeep(bool powerOn);
        void NumericKeypad(bool isEnable);
        /// <summary>
        /// Returns whether the device opened; call it before scanning or changing settings.
        /// </summary>
        bool Open();
        void PowerOnBeep(bool powerOn);
        /// <summary>
        /// Writes the device configuration to the XML file at filePath and reports success as a
        /// bool.
        /// </summary>
        bool ReadDeviceConfigToXml(string filePath);
        void ReleaseDevices();
        /// <summary>
        /// Saves the image from GetPictreBytes to filePath and reports success.
        /// </summary>
        bool SavePictreToFile(string filePath);
        void SetBadReadMessage(string message);
        void SetBeepType(BeepType beepType);
        void SetBeepVolume(BeepVolume beepVolume);
        void SetConnectionInterface(ConnectionInterface connectionInterface);
        void SetConvertCase(ConvertCase convertCase);
        void SetDataBits(DataBits bits);
        void SetDecodeSessionTimeout(uint timeout);
        void SetDecodingArea(DecodingArea decodingArea, byte percentage);
        /// <summary>
        /// Sets all four edges of the decoding area at once, each as a byte.
        /// </summary>
        void SetDecodingArea(byte top, byte bottom, byte left, byte right);
        /// <summary>
        /// Same edges as SetDecodingArea, sent as one batch.
        /// </summary>
        void SetDecodingAreaUseBatch(byte top, byte bottom, byte left, byte right);
        void SetEmulateALTKeypad(EmulateALTKeypad emulate);
        void SetGetGoodReadVoicePromptVolume(BeepVolume volume);
        void SetIllumination(Illumination illumination);
        void SetInterKeystrokeDelay(byte delay);
        void SetMode(Modes mode);
        void SetParityCheck(ParityCheck parityCheck);
        void SetPollingRate(ushort rate);
        void SetSensitivity(byte sensitivity);
        void SetStopBits(StopBits bits);
        void SetTimeoutBetweenDecodes(ushort timeout);
        void SetTimeoutBetweenDecodesSameBarcode(ushort timeout);
        void SetUSBCountryKeyboardType(USBCountryKeyboardType contry);
        void StartScan();
        /// <summary>
        /// Returns whether scanning stopped, unlike StartScan, which returns nothing.
        /// </summary>
        bool StopScan();
        void TransmitProgrammingBarcodeData(bool transmit);
        void SetAreaDecoding(AreaDecoding area);
        void RestoreFactoryDefaultsOfCode128();
        char[] GetRestoreFactoryDefaultsOfCode128Command();
        void Enable128Code(bool enable);
        char[] GetEnable128CodeCommand(bool enable);
        /// <summary>
        /// Length bounds are ints, so a negative value or a minimum above the maximum is not ruled
        /// out by the signature.
        /// </summary>
        void SetMinimumLength128Code(int length);
        char[] GetSetMinimumLength128CodeCommand(int length);
        void SetMaximumLength128Code(int length);
        char[] GetSetMaximumLength128CodeCommand(int length);
        void RestoreFactoryDefaultsOfGS1Code();
        char[] GetRestoreFactoryDefaultsOfGS1CodeCommand();
        void EnableGS1Code(bool enable);
        char[] GetEnableGS1CodeCommand(bool enable);
        void SetMinimumLengthGS1Code(int length);
        char[] GetSetMinimumLengthGS1CodeCommand(int length);
        void SetMaximumLengthGS1Code(int length);
        char[] GetSetMaximumLengthGS1CodeCommand(int length);
        void RestoreFactoryDefaultsOfAIM128();
        char[] GetRestoreFactoryDefaultsOfAIM128Command();
        void EnableAIM128Code(bool enable);
        char[] GetEnableAIM128CodeCommand(bool enable);
        void SetMinimumLengthAIM128Code(int length);
        char[] GetSetMinimumLengthAIM128CodeCommand(int length);
        void SetMaximumLengthAIM128Code(int length);
        char[] GetSetMaximumLengthAIM128CodeCommand(int length);
        void EnableEAN8Code(bool enable);
        char[] GetEnableEAN8CodeCommand(bool enable);
        void TransmitEAN8CheckCharacter(bool enable);
        char[] GetTransmitEAN8CheckCharacterCommand(bool enable);
        void Enable2DigitAddOnEAN8Code(bool enable);
        char[] GetEnable2DigitAddOnEAN8CodeCommand(bool enable);
        void Enable5DigitAddOnEAN8Code(bool enable);
        char[] GetEnable5DigitAddOnEAN8CodeCommand(bool enable);
        void AddOnEAN8CodeRequired(bool enable);
        char[] GetAddOnEAN8CodeRequiredCommand(bool enable);
        void RestoreFactoryDefaultsOfEAN8();
        char[] GetRestoreFactoryDefaultsOfEAN8Command();
        void EnableEAN13Code(bool enable);
        char[] GetEnableEAN13CodeCommand(bool enable);
        void TransmitEAN13CheckCharacter(bool enable);
        char[] GetTransmitEAN13CheckCharacterCommand(bool enable);
        void Enable2DigitAddOnEAN13Code(bool enable);
        char[] GetEnable2DigitAddOnEAN13CodeCommand(bool enable);
        void Enable5DigitAddOnEAN13Code(bool enable);
        char[] GetEnable5DigitAddOnEAN13CodeCommand(bool enable);
        void AddOnEAN13CodeRequired(bool enable);
        char[] GetAddOnEAN13CodeRequiredCommand(bool enable);
        void RestoreFactoryDefaultsOfEAN13();
        char[] GetRestoreFactoryDefaultsOfCodeEAN13Command();
        void EnableISSNCode(bool enable);
        char[] GetEnableISSNCodeCommand(bool enable);
        void Enable2DigitAddOnISSNCode(bool enable);
        char[] GetEnable2DigitAddOnISSNCodeCommand(bool enable);
        void Enable5DigitAddOnISSNCode(bool enable);
        char[] GetEnable5DigitAddOnISSNCodeCommand(bool enable);
        void AddOnISSNCodeRequired(bool enable);
        char[] GetAddOnISSNCodeRequiredCommand(bool enable);
        void RestoreFactoryDefaultsOfISSN();
        char[] GetRestoreFactoryDefaultsOfCodeISSNCommand();
        void EnableISBNCode(bool enable);
        char[] GetEnableISBNCodeCommand(bool enable);
        void SetISBNFormat(Interfaces.BarcodeReader.Enums.ISBNFormat format);
        char[] GetSetISBNFormatCommand(Interfaces.BarcodeReader.Enums.ISBNFormat format);
        void Enable2DigitAddOnISBNCode(bool enable);
        char[] GetEnable2DigitAddOnISBNCodeCommand(bool enable);
        void Enable5DigitAddOnISBNCode(bool enable);
        char[] GetEnable5DigitAddOnISBNCodeCommand(bool enable);
        void AddOnISBNCodeRequired(bool enable);
        char[] GetAddOnISBNCodeRequiredCommand(bool enable);
        void RestoreFactoryDefaultsOfISBN();
        char[] GetRestoreFactoryDefaultsOfCodeISBNCommand();
        void EnableUPCECode(bool enable);
        char[] GetEnableUPCECodeCommand(bool enable);
        void TransmitUPCECheckCharacter(bool enable);
        char[] GetTransmitUPCECheckCharacterCommand(bool enable);
        void Enable2DigitAddOnUPCECode(bool enable);
        char[] GetEnable2DigitAddOnUPCECodeCommand(bool enable);
        void Enable5DigitAddOnUPCECode(bool enable);
        char[] GetEnable5DigitAddOnUPCECodeCommand(bool enable);
        void AddOnUPCECodeRequired(bool enable);
        char[] GetAddOnUPCECodeRequiredCommand(bool enable);
        void UPCECodeTransmitSystemCharacter(bool enable);
        char[] GetUPCECodeTransmitSystemCharacterCommand(bool enable);
        void RestoreFactoryDefaultsOfUPCE();
        char[] GetRestoreFactoryDefaultsOfCodeUPCECommand();
        void EnableUPCACode(bool enable);
        char[] GetEnableUPCACodeCommand(bool enable);
        void TransmitUPCACheckCharacter(bool enable);
        char[] GetTransmitUPCACheckCharacterCommand(bool enable); 
        void Enable2DigitAddOnUPCACode(bool enable);
        char[] GetEnable2DigitAddOnUPCACodeCommand(bool enable);
        void Enable5DigitAddOnUPCACode(bool enable);
        char[] GetEnable5DigitAddOnUPCACodeCommand(bool enable);
        void AddOnUPCACodeRequired(bool enable);
        char[] GetAddOnUPCACodeRequiredCommand(bool enable);
        /// <summary>
        /// Takes a TransmitPreambleCharacter, while the UPC-E counterpart takes a bool.
        /// </summary>
        void UPCACodeTransmitSystemCharacter(Interfaces.BarcodeReader.Enums.TransmitPreambleCharacter preamble);
        char[] GetUPCACodeTransmitSystemCharacterCommand(Interfaces.BarcodeReader.Enums.TransmitPreambleCharacter preamble);
        void RestoreFactoryDefaultsOfUPCA();
        char[] GetRestoreFactoryDefaultsOfCodeUPCACommand();
        void EnableI2Of5Code(bool enable);
        char[] GetEnableI2Of5CodeCommand(bool enable);
        void SetMinimumLengthI2Of5Code(int length);
        char[] GetSetMinimumLengthI2Of5CodeCommand(int length);
        void SetMaximumLengthI2Of5Code(int length);
        char[] GetSetMaximumLengthI2Of5CodeCommand(int length);
        void SetCheckCharacterVerificationI2Of5Code(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        char[] GetCheckCharacterVerificationI2Of5CodeCommand(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        void RestoreFactoryDefaultsOfI2Of5();
        char[] GetRestoreFactoryDefaultsOfCodeI2Of5Command();
        void EnableITF14Code(bool enable);
        char[] GetEnableITF14CodeCommand(bool enable);
        void RestoreFactoryDefaultsOfITF14();
        char[] GetRestoreFactoryDefaultsOfCodeITF14Command();
        void EnableITF6Code(bool enable);
        char[] GetEnableITF6CodeCommand(bool enable);
        void RestoreFactoryDefaultsOfITF6();
        char[] GetRestoreFactoryDefaultsOfCodeITF6Command();
        void EnableM2Of5Code(bool enable);
        char[] GetEnableM2Of5CodeCommand(bool enable);
        void SetMinimumLengthM2Of5Code(int length);
        char[] GetSetMinimumLengthM2Of5CodeCommand(int length);
        void SetMaximumLengthM2Of5Code(int length);
        char[] GetSetMaximumLengthM2Of5CodeCommand(int length);
        void SetCheckCharacterVerificationM2Of5Code(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        char[] GetCheckCharacterVerificationM2Of5CodeCommand(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check); 
        void RestoreFactoryDefaultsOfM2Of5();
        char[] GetRestoreFactoryDefaultsOfCodeM2Of5Command();
        void EnableL2Of5Code(bool enable);
        char[] GetEnableL2Of5CodeCommand(bool enable);
        void SetMinimumLengthL2Of5Code(int length);
        char[] GetSetMinimumLengthL2Of5CodeCommand(int length);
        void SetMaximumLengthL2Of5Code(int length);
        char[] GetSetMaximumLengthL2Of5CodeCommand(int length);
        void SetCheckCharacterVerificationL2Of5Code(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        char[] GetCheckCharacterVerificationL2Of5CodeCommand(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check); 
        void RestoreFactoryDefaultsOfL2Of5();
        char[] GetRestoreFactoryDefaultsOfCodeL2Of5Command();
        void EnableS2Of5Code(bool enable);
        char[] GetEnableS2Of5CodeCommand(bool enable);
        void SetMinimumLengthS2Of5Code(int length);
        char[] GetSetMinimumLengthS2Of5CodeCommand(int length);
        void SetMaximumLengthS2Of5Code(int length);
        char[] GetSetMaximumLengthS2Of5CodeCommand(int length);
        void SetCheckCharacterVerificationS2Of5Code(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        char[] GetCheckCharacterVerificationS2Of5CodeCommand(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check); 
        void RestoreFactoryDefaultsOfS2Of5();
        char[] GetRestoreFactoryDefaultsOfCodeS2Of5Command();
        void EnableCode39(bool enable);
        char[] GetEnableCode39Command(bool enable);
        void SetTransmitStartStopCharacter39(bool enable);
        char[] GetTransmitStartStopCharacter39Command(bool enable);
        void SetMinimumLength39(int length);
        char[] GetSetMinimumLength39Command(int length);
        void SetMaximumLength39(int length);
        char[] GetSetMaximumLength39Command(int length);
        void SetCheckCharacterVerification39(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        char[] GetCheckCharacterVerification39Command(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check); 
        void EnableCode39FullASCII(bool enable);
        char[] GetEnableCode39FullASCIICommand(bool enable);
        void EnableCode32(bool enable);
        char[] GetEnableCode32Command(bool enable);
        void EnableCode32Prefix(bool enable);
        char[] GetEnableCode32PrefixCommand(bool enable);
        void TransmitCode32CheckCharacter(bool enable);
        char[] GetTransmitCode32CheckCharacterCommand(bool enable);
        void TransmitStartStopCharacter32(bool enable);
        char[] GetTransmitStartStopCharacter32Command(bool enable);     
        void RestoreFactoryDefaultsOfCode39();
        char[] GetRestoreFactoryDefaultsOfCode39Command();
        void EnableCodabar(bool enable);
        char[] GetEnableCodabarCommand(bool enable);
        void SetMinimumLengthCodabar(int length);
        char[] GetSetMinimumLengthCodabarCommand(int length);
        void SetMaximumLengthCodabar(int length);
        char[] GetSetMaximumLengthCodabarCommand(int length);
        void SetCheckCharacterVerificationCodabar(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        char[] GetCheckCharacterVerificationCodabarCommand(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check); 
        void SetTransmitStartStopCharacterCodabar(bool enable);
        char[] GetTransmitStartStopCharacterCodabarCommand(bool enable);
        void SetStartStopCharacterFormatCodabar(Interfaces.BarcodeReader.Enums.StartStopCharacterFormat format);
        char[] GetStartStopCharacterFormatCodabarCommand(Interfaces.BarcodeReader.Enums.StartStopCharacterFormat format);
        void RestoreFactoryDefaultsOfCodabar();
        char[] GetRestoreFactoryDefaultsOfCodabarCommand();
        void EnableCode93(bool enable);
        char[] GetEnable93CodeCommand(bool enable);
        void SetMinimumLength93Code(int length);
        char[] GetSetMinimumLength93CodeCommand(int length);
        void SetMaximumLength93Code(int length);
        char[] GetSetMaximumLength93CodeCommand(int length);
        void SetCheckCharacterVerification93Code(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        char[] GetCheckCharacterVerification93CodeCommand(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check); 
        void RestoreFactoryDefaultsOfCode93();
        char[] GetRestoreFactoryDefaultsOfCode93Command();
        void EnableGS1DCode(bool enable);
        char[] GetEnableGS1DCodeCommand(bool enable);
        void TransmitApplicationIdentifier01GS1DCode(bool enable);
        char[] GetTransmitApplicationIdentifier01GS1DCodeCommand(bool enable);
        void RestoreFactoryDefaultsOfGS1DCode();
        char[] GetRestoreFactoryDefaultsOfGS1DCodeCommand();
        void Enable11Code(bool enable);
        char[] GetEnable11CodeCommand(bool enable);
        void SetMinimumLength11Code(int length);
        char[] GetSetMinimumLength11CodeCommand(int length);
        void SetMaximumLength11Code(int length);
        char[] GetSetMaximumLength11CodeCommand(int length);
        void TransmitCheckCharacter11Code(bool enable);
        char[] GetTransmitCheckCharacter11CodeCommand(bool enable);
        /// <summary>
        /// Uses CheckCharacterVerification11Code, whose modes differ from the shared
        /// CheckCharacterVerification.
        /// </summary>
        void CheckCharacterVerification11Code(Interfaces.BarcodeReader.Enums.CheckCharacterVerification11Code check);
        char[] GetCheckCharacterVerification11CodeCommand(Interfaces.BarcodeReader.Enums.CheckCharacterVerification11Code check);
        void RestoreFactoryDefaultsOf11Code();
        char[] GetRestoreFactoryDefaultsOf11CodeCommand();
        void EnablePlessey(bool enable);
        char[] GetEnablePlesseyCommand(bool enable);
        void SetMinimumLengthPlessey(int length);
        char[] GetSetMinimumLengthPlesseyCommand(int length);
        void SetMaximumLengthPlessey(int length);
        char[] GetSetMaximumLengthPlesseyCommand(int length);
        void CheckCharacterVerificationPlessey(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        char[] GetCheckCharacterVerificationPlesseyCommand(Interfaces.BarcodeReader.Enums.CheckCharacterVerification check);
        void RestoreFactoryDefaultsOfPlessey();
        char[] GetRestoreFactoryDefaultsOfPlesseyCommand();
        void EnableMSIPlessey(bool enable);
        char[] GetEnableMSIPlesseyCommand(bool enable);
        void SetMinimumLengthMSIPlessey(int length);
        char[] GetSetMinimumLengthMSIPlesseyCommand(int length);
        void SetMaximumLengthMSIPlessey(int length);
        char[] GetSetMaximumLengthMSIPlesseyCommand(int length);
        void TransmitCheckCharacterMSIPlessey(bool enable);
        char[] GetTransmitCheckCharacterMSIPlesseyCommand(bool enable);
        /// <summary>
        /// Uses its own enum with MOD10-based modes instead of the shared
        /// CheckCharacterVerification.
        /// </summary>
        void CheckCharacterVerificationMSIPlessey(Interfaces.BarcodeReader.Enums.CheckCharacterVerificationMSIPlessey check);
        char[] GetCheckCharacterVerificationMSIPlesseyCommand(Interfaces.BarcodeReader.Enums.CheckCharacterVerificationMSIPlessey check);
        void RestoreFactoryDefaultsOfMSIPlessey();
        char[] GetRestoreFactoryDefaultsOfMSIPlesseyCommand();
        void EnablePDF417(bool enable);
        char[] GetEnablePDF417Command(bool enable);
        void SetMinimumLengthPDF417(int length);
        char[] GetSetMinimumLengthPDF417Command(int length);
        void SetMaximumLengthPDF417(int length);
        char[] GetSetMaximumLengthPDF417Command(int length);
        void SetPDF417TwinCode(Interfaces.BarcodeReader.Enums.TwinCode code);
        char[] GetPDF417TwinCodeCommand(Interfaces.BarcodeReader.Enums.TwinCode code);
        void SetUTF8EncodingPDF417(bool set);
        char[] GetSetUTF8EncodingPDF417Command(bool set);
        void EnablePDF417ECIOutput(bool enable);
        char[] GetEnablePDF417ECIOutputCommand(bool enable);
        void RestoreFactoryDefaultsOfPDF417();
        char[] GetRestoreFactoryDefaultsOfPDF417Command();
        void EnableQRCode(bool enable);
        char[] GetEnableQRCodeCommand(bool enable);
        void SetMinimumLengthQRCode(int length);
        char[] GetSetMinimumLengthQRCodeCommand(int length);
        void SetMaximumLengthQRCode(int length);
        char[] GetSetMaximumLengthQRCodeCommand(int length);
        void EnableMicroQRCode(bool enable);
        char[] GetEnableMicroQRCodeCommand(bool enable);
        void SetQRCodeTwinCode(Interfaces.BarcodeReader.Enums.TwinCode code);
        char[] GetQRCodeTwinCodeCommand(Interfaces.BarcodeReader.Enums.TwinCode code);
        void SetUTF8EncodingQRCode(bool set);
        char[] GetSetUTF8EncodingQRCodeCommand(bool set);
        void EnableQRCodeECIOutput(bool enable);
        char[] GetEnableQRCodeECIOutputCommand(bool enable);
        void RestoreFactoryDefaultsOfQRCode();
        char[] GetRestoreFactoryDefaultsOfQRCodeCommand();
        void EnableDataMatrixCode(bool enable);
        char[] GetEnableDataMatrixCodeCommand(bool enable);
        void SetMinimumLengthDataMatrixCode(int length);
        char[] GetSetMinimumLengthDataMatrixCodeCommand(int length);
        void SetMaximumLengthDataMatrixCode(int length);
        char[] GetSetMaximumLengthDataMatrixCodeCommand(int length);
        void EnableRectangularBarcodeDataMatrix(bool enable);
        char[] GetEnableRectangularBarcodeDataMatrixCommand(bool enable);
        void SetDataMatrixCodeTwinCode(Interfaces.BarcodeReader.Enums.TwinCode code);
        char[] GetDataMatrixCodeTwinCodeCommand(Interfaces.BarcodeReader.Enums.TwinCode code);
        void SetUTF8EncodingDataMatrixCode(bool set);
        char[] GetSetUTF8EncodingDataMatrixCodeCommand(bool set);
        void EnableDataMatrixCodeECIOutput(bool enable);
        char[] GetEnableDataMatrixCodeECIOutputCommand(bool enable);
        void RestoreFactoryDefaultsOfDataMatrixCode();
        char[] GetRestoreFactoryDefaultsOfDataMatrixCodeCommand();
        void EnableChineseSensibleCode(bool enable);
        char[] GetEnableChineseSensibleCodeCommand(bool enable);
        void SetMinimumLengthChineseSensibleCode(int length);
        char[] GetSetMinimumLengthChineseSensibleCodeCommand(int length);
        void SetMaximumLengthChineseSensibleCode(int length);
        char[] GetSetMaximumLengthChineseSensibleCodeCommand(int length);
        void RestoreFactoryDefaultsOfChineseSensibleCode();
        char[] GetRestoreFactoryDefaultsOfChineseSensibleCodeCommand();
        /// <summary>
        /// Switches every symbology on or off in one command; per-type settings made before it may
        /// no longer apply.
        /// </summary>
        void EnableAllSymbologies(bool enable);
        char[] GetEnableAllSymbologiesCommand(bool enable);
        void Enable1DSymbologies(bool enable);
        char[] GetEnable1DSymbologiesCommand(bool enable);
        void Enable2DSymbologies(bool enable);
        char[] GetEnable2DSymbologiesCommand(bool enable);
        /// <summary>
        /// Affects decoding of inverted (light-on-dark) barcodes.
        /// </summary>
        void EnableVideoReverse(bool enable);
        char[] GetEnableVideoReverseCommand(bool enable);
    }
}
